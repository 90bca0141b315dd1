namespace Utilities
{

    internal sealed class RequestExecutor
    {

        private static int maxLength;

        private y.IEndpoint primaryPattern;

        private y.IEndpoint secondaryPattern;
        private static TextValue defaultValue;
        internal DictionaryStore<TextValue, TextValue> Cache;

        private ResourceBase session;
        private bool closed;

        internal RequestExecutor(TextValue source, Flag flag)
        {
            // The field initializer has already built a RouteState; this replaces it, so every
            // value set below lands on this fresh instance.
            state = new SyncedOperation.RouteState();
            object payload = source;
            state.Payload = payload as TextValue;
            object sourcePattern = NetworkAdapterInfo.LookupGroup<string>(Helpers.LookupTable.DecodeText(typeof(DownloadViews.ControlHider), 3, 969722098), 191, 'Ì');
            // The "as" cast gives null instead of throwing if the lookup result is not an
            // IEndpoint, so Source may be null.
            state.Source = sourcePattern as y.IEndpoint;
            primaryPattern = NetworkAdapterInfo.LookupGroup<string>(ConnectionPolicy.BuildText(1, 14, 847213923), 364, 'ğ');
            object targetPattern = ConfigStore.ConvertHandle<string>(MainForm2.DecodeString(1857160353, 8, 30, typeof(ThumbnailListView)), global::y.IEndpoint.u, 'ġ', 'ũ');
            // Same rule as Source: Target is null if the converted value is not an IEndpoint.
            state.Target = targetPattern as y.IEndpoint;
            secondaryPattern = NetworkAdapterInfo.LookupGroup<string>(Helpers.LookupTable.DecodeText(typeof(HttpSession), 1, 969722686), 88, '+');
            Cache = new DictionaryStore<TextValue, TextValue>();
            Flag key = flag;
            state.Key = key;
        }

        private SyncedOperation.RouteState state = new SyncedOperation.RouteState();

        /// <summary>
        /// This path leaves Cache and both patterns null, and state holds only the initializer's
        /// empty RouteState.
        /// </summary>
        internal RequestExecutor()
        {

        }

        [System.Security.SecuritySafeCritical]
        static RequestExecutor()
        {
            ResourceLoader4.InitializeResolver();
            maxLength = 1024;
            defaultValue = ObjectConverters.CastEntry<string>(ResourceLoader3.DecodeString(1109386341, typeof(ResponseHolder), 7, 11L), 'ǔ', 'ƥ');
        }
    }
}
