using y;

namespace Utilities
{
    internal static partial class ProcessingService
    {
        /// <summary>
        /// Binds a screen to the download service (BindingCache). With create set, a service that
        /// does not run yet is started first, by a command that names no step (the service only
        /// initializes). Once the service runs, the screen's handler gets the connected message
        /// (lt.d); without a running service nothing is sent.
        /// </summary>
        internal static void ProcessItem(g.HostContext host, Binding binding, Flag create)
        {
            if ((bool)create && BindingCache.backingStore == null)
            {
                ((Context)host).f(DownloadViews.CreateDefaultRecord((Context)host, (TextValue)string.Empty));
            }
            if (binding != null && BindingCache.backingStore != null)
            {
                FormBuilder.AddMessage(binding, lt.d);
            }
        }
    }
}
