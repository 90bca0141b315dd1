using System.Net.Http;
using App.Data;

namespace Utilities
{
    internal partial class ResponseHolder
    {
        /// <summary>
        /// The settings of an HTTP session before and while it runs: k the method, a the extra
        /// headers, m whether redirects are followed, u whether the default headers are sent,
        /// t the client, h the content sent.
        /// </summary>
        internal sealed class RequestContext
        {
            public string k;
            public DictionaryStore<TextValue, TextValue> a;
            public bool m;
            public bool u;
            public HttpClient t;
            public HttpContent h;
        }
    }
}
