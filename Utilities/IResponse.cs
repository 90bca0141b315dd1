using App.Data;

namespace Utilities
{
    /// <summary>
    /// What the program register (y.IRequest.Fetch) tells about a program: q is its version text.
    /// </summary>
    internal class IResponse
    {
        public TextValue q;

        public IResponse(TextValue version)
        {
            q = version;
        }
    }
}
