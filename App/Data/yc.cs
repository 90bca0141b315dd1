namespace App.Data
{
    /// <summary>
    /// A message queued through SyncDispatcher.
    /// </summary>
    public class yc
    {
        /// <summary>
        /// Native information kept by a Locale.
        /// </summary>
        public class e
        {
            public string d;
        }
    }
}
