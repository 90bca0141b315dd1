using System;

namespace Utilities
{
    internal sealed class CachedHandles
    {
        internal static y.Callback PrimaryHandler;
        internal static y.Callback SecondaryHandler;
        internal static y.ts TextSink;
        internal static y.Callback TertiaryHandler;
        internal static y.tb BufferSource;
        internal static y.tw StreamSource;
        static CachedHandles()
        {
            ResourceLoader4.InitializeResolver();
            SecondaryHandler = ObjectConverters.CastEntry<System.String>(StringDecryptor.DecodeString(7, 331856319, 15L, null), '̊', 'ͻ');
        }
    }
    
    internal sealed class RequestDispatcher
    {
        static RequestDispatcher()
        {
            ResourceLoader4.InitializeResolver();
            label = ObjectConverters.CastEntry<System.String>(Helpers.LookupTable.DecodeText(typeof(il), 6, 969722307), 'Ŭ', 'ĝ');
            largeWidth = 728;
            largeHeight = 90;
            mediumWidth = 480;
            mediumHeight = 60;
            smallWidth = 320;
            smallHeight = 50;
        }
        
        internal static global::g.CommandGroup CreateSession(global::g.HostContext host, System.Int32 index)
        {
            return RequestDispatcher.CreateSessionCore(host, Accessor.atj, index);
        }
        
        private static global::g.CommandGroup CreateSessionCore(global::g.HostContext host, global::lt.fe kind, System.Int32 index)
        {
            return null;
        }
        
        internal static void Detach(global::g.HostContext host)
        {
            RequestDispatcher.DetachCore(host, Accessor.atj);
        }
        
        private static void DetachCore(global::g.HostContext host, global::lt.fe kind)
        {
        }
        
        private static void ValidateCore(global::g.HostContext host, global::lt.fe kind)
        {
        }
        
        internal static void ValidateDefault(global::g.HostContext host)
        {
            RequestDispatcher.ValidateCore(host, Accessor.atj);
        }
        
        internal static Flag CreateToken()
        {
            return LookupException.ToFlag(false, 499, 498);
        }
        
        internal static void Bind(global::g.HostContext host, global::g.CommandGroup group)
        {
            RequestDispatcher.BindCore(host, Accessor.atj, group);
        }
        
        private static void BindCore(global::g.HostContext host, global::lt.fe kind, global::g.CommandGroup group)
        {
        }

        private static readonly y.Callback label;

        private static readonly int largeWidth;

        private static readonly int largeHeight;

        private static readonly int mediumWidth;

        private static readonly int mediumHeight;

        private static readonly int smallWidth;

        private static readonly int smallHeight;
    }
}
