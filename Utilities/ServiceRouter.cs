namespace Utilities
{
    /// <summary>
    /// The cookies that the shared cookie store holds for an address (WriteKey sends them as a
    /// header); the type also names entries of hidden-string tables.
    /// </summary>
    internal static class ServiceRouter
    {
        internal static object Resolve(TextValue url)
        {
            return NetworkProbe.ConvertItem<g.ItemHandler, TextValue>(StringDecoder.ResolveHandler(0, 0), url, 0, 0);
        }
    }
}
