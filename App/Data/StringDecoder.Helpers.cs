namespace App.Data
{
    /// <summary>
    /// Also the answer to a GET request (NetworkHelpers2.CreateSession): GetStream().x() is its
    /// status code, GetSession().dr() its body.
    /// </summary>
    public partial class StringDecoder
    {
        private int status;

        private System.IO.Stream body;

        public StringDecoder()
        {
        }

        internal StringDecoder(global::Utilities.FlowHelper request)
        {
            System.Net.HttpWebRequest web = (System.Net.HttpWebRequest)System.Net.WebRequest.Create((string)request.Url);
            foreach (string name in request.Headers.AllKeys)
            {
                web.Headers[name] = request.Headers[name];
            }
            System.Net.HttpWebResponse response;
            try
            {
                response = (System.Net.HttpWebResponse)web.GetResponse();
            }
            catch (System.Net.WebException error) when (error.Response != null)
            {
                response = (System.Net.HttpWebResponse)error.Response;
            }
            status = (int)response.StatusCode;
            body = response.GetResponseStream();
        }

        internal StringDecoder GetStream()
        {
            return this;
        }

        internal int x()
        {
            return status;
        }

        internal StringDecoder GetSession()
        {
            return this;
        }

        internal System.IO.Stream dr()
        {
            return body;
        }

        [System.Security.SecuritySafeCritical]
        internal static global::g.ItemHandler ResolveHandler(int key1, int key2)
        {
            return global::g.ItemHandler.GetInstance();
        }

        [System.Security.SecuritySafeCritical]
        internal static void RunCycle<T0>(T0 stream, int key1, int key2) where T0 : global::Utilities.IChunkReader
        {
            stream.Close();
        }
    }
}
