using System;

namespace Utilities
{
    /// <summary>
    /// An address the program is about to open: made from its text, which must be an absolute URI
    /// (else UriFormatException), it tells its scheme and opens a session on itself.
    /// </summary>
    internal partial class ContentResolver
    {
        private readonly string address;
        private readonly Uri uri;

        internal ContentResolver(TextValue text)
        {
            address = (string)text;
            uri = new Uri(address, UriKind.Absolute);
        }

        /// <summary>
        /// The scheme of the address, such as http or https.
        /// </summary>
        internal TextValue ResolveAltUri()
        {
            return (TextValue)uri.Scheme;
        }

        /// <summary>
        /// A new session on this address; pooled says whether it goes through the program's own
        /// pooled client (IsSecure) rather than the plain HttpClient.
        /// </summary>
        internal RequestValidator BuildView(Flag pooled)
        {
            RequestValidator session = new RequestValidator(address);
            session.IsSecure = (bool)pooled;
            return session;
        }
    }
}
