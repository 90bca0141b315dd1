namespace Utilities
{
    /// <summary>
    /// The program's default settings: oh gives the store that the settings screen writes.
    /// </summary>
    internal static class HandleFactory
    {
        internal static SettingsStore oh(y.Context context)
        {
            return WindowHelper.ConvertHandle<y.Context>(context, 0, 0);
        }
    }
}
