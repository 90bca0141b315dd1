namespace Utilities
{
    /// <summary>
    /// Makes the session that runs a request (NetworkHelpers2 is one).
    /// </summary>
    internal interface ISessionFactory
    {
        StringDecoder CreateSession(FlowHelper helper);
    }
}
