using System.Collections.Generic;

namespace Utilities
{
    internal sealed partial class SessionFactory
    {
        /// <summary>The file types by extension: n tells whether one is known, y gives it.</summary>
        internal readonly TypeTable NodeInfos = new TypeTable();

        /// <summary>The MIME types whose files the list has shown an icon for: w adds one.</summary>
        internal readonly TypeSet NodeStates = new TypeSet();

        internal sealed class TypeTable
        {
            /// <summary>True when the extension has a known MIME type.</summary>
            internal bool n(TextValue extension)
            {
                return (object)Shared.g(extension, false) != null;
            }

            /// <summary>The extension's type, or null when it is not known.</summary>
            internal object y(TextValue extension)
            {
                TextValue type = Shared.g(extension, false);
                return (object)type == null ? null : new DependencyGraph.NodeInfo { Owner = type };
            }
        }

        internal sealed class TypeSet
        {
            private readonly HashSet<string> types = new HashSet<string>();

            internal void w(TextValue type)
            {
                lock (types)
                {
                    types.Add((string)type);
                }
            }
        }
    }
}
