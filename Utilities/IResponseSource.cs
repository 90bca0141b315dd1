namespace Utilities
{
    /// <summary>
    /// Hands its answer to a sink (b).
    /// </summary>
    internal interface IResponseSource
    {
        void b(IResponseSink sink);
    }
}
