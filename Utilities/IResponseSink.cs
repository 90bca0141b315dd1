namespace Utilities
{
    /// <summary>
    /// What an IResponseSource hands its answer to.
    /// </summary>
    internal interface IResponseSink
    {
    }
}
