namespace Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Cache;
    using System.Net.Sockets;
    using System.Threading;
    using y;

    internal sealed class RemoteRequest
    {

        /// <summary>
        /// Shared tag passed as the first argument to every Logger and Writer call in this class.
        /// </summary>
        internal static TextValue LogTarget = (TextValue)"lcom/solvavex/downloader/netutil/response/aaa;";
        internal HttpWebRequest Request;
        internal WebResponse Response;
        public ContentHolder ResponseStream;
        public bool IsReady;
        private BrowserHelpers.Flag flag = new BrowserHelpers.Flag();

        /// <summary>
        /// WebRequest.Create throws on a malformed URL, and the cast throws InvalidCastException
        /// for any scheme that does not yield an HttpWebRequest.
        /// </summary>
        internal RemoteRequest(string url)
        {
            Request = (HttpWebRequest)WebRequest.Create(url);

        }
        /// <summary>
        /// Needs Execute to have run first, otherwise Response is null and this throws.
        /// WebHeaderCollection's indexer joins repeated headers with commas, so each key maps to a
        /// one-element list holding that joined string.
        /// </summary>
        internal HeaderMap<TextValue, List<TextValue>> ParseHeaders()
        {
            HeaderMap<TextValue, List<TextValue>> headers = new HeaderMap<TextValue, List<TextValue>>();
            string[] keys = Response.Headers.AllKeys;

            for (int index = 0; index < keys.Length; index++)
            {
                TextValue name = (TextValue)keys[index];

                string value = Response.Headers[(string)name];
                List<TextValue> values = new List<TextValue>();
                values.Add((TextValue)value);
                ((DictionaryStore<TextValue, List<TextValue>>)headers).Set(name, values);
            }
            return headers;
        }
        /// <summary>
        /// Returns null rather than throwing when no response exists yet, so callers must check for
        /// null.
        /// </summary>
        internal TextValue GetResponseUri()
        {
            TextValue result = null;

            if (Response != null && Response.ResponseUri != null)
            {
                result = (TextValue)Response.ResponseUri.ToString();
            }
            return result;
        }
        /// <summary>
        /// Errors from Close are logged and swallowed. The Response field is not cleared, so
        /// Execute still refuses to run again afterwards.
        /// </summary>
        internal void Release()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);

                if (Response != null)
                {
                    try
                    {
                        Response.Close();
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLog(LogTarget, (TextValue)("/y/rn/qf:102:-1:" + ex));
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Acts on the furthest stage reached and takes only one action: the opened stream if there
        /// is one, otherwise the response, otherwise the pending request is aborted.
        /// </summary>
        public void AbortSafely()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);

                if (ResponseStream != null)
                {
                    try
                    {
                        SessionHandler.ProcessItem(ResponseStream, 240, 214);
                    }
                    catch (Exception ex)
                    {
                        Writer.d(LogTarget, (TextValue)("/y/rn/cs:40:-1:" + ex), 944, 949);
                    }
                }
                else
                {
                    if (Response != null)
                    {
                        try
                        {
                            Response.Close();
                        }
                        catch (Exception ex)
                        {
                            Writer.d(LogTarget, (TextValue)("/y/rn/ty:20:-1:" + ex), 262, 259);
                        }
                    }
                    else
                    {
                        if (Request != null)
                        {
                            try
                            {
                                Request.Abort();
                            }
                            catch (Exception ex)
                            {
                                Logger.WriteLog(LogTarget, (TextValue)("s:111+111: " + ex));
                            }
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
        internal void Reset()
        {
        }

        /// <summary>
        /// A WebResponse reports -1 here when the server sent no length.
        /// </summary>
        internal long GetContentLength()
        {
            return Response.ContentLength;
        }

        public void Finish()
        {
        }

        /// <summary>
        /// HttpWebRequest.Timeout is in milliseconds and bounds the GetResponse call. For example,
        /// 5000 allows five seconds.
        /// </summary>
        public void SetReadTimeout(int b)
        {
            Request.Timeout = b;
        }
        public void SetContentType()
        {
            Request.Method = "GET";
        }

        public void SetProtocol(RemoteRequest.SecurityMode b, bool c)
        {
        }

        /// <summary>
        /// The argument is ignored. Caching is always disabled, both through the cache policy and
        /// through an explicit Cache-Control header.
        /// </summary>
        public void SetNoCache(bool b)
        {
            var policy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);

            // Assign the policy.
            Request.CachePolicy = policy;
            Request.Headers.Add(HttpRequestHeader.CacheControl, "no-cache,no-store");
        }

        /// <summary>
        /// ReadWriteTimeout is in milliseconds and receives the value unchanged.
        /// </summary>
        public void SetTimeoutSeconds(int b)
        {
            Request.ReadWriteTimeout = b;
        }

        /// <summary>
        /// The flag ends up in AllowAutoRedirect.
        /// </summary>
        public void SetPreAuthenticate(bool b)
        {
            Request.AllowAutoRedirect = b;
        }

        internal void SetMethod(string b)
        {
            Request.Method = b;
        }

        /// <summary>
        /// Returns null for any non-IPv4 remote address. Otherwise it returns the unspecified IPv6
        /// address with port 0, which leaves port choice to the operating system.
        /// </summary>
        private static IPEndPoint SelectLocalEndPoint(ServicePoint servicePoint, IPEndPoint remoteEndPoint, int retryCount)
        {
            if (remoteEndPoint.AddressFamily != AddressFamily.InterNetwork) return null;



            return new IPEndPoint(IPAddress.Parse("::"), 0);
        }

        internal void SetAllowBuffering(bool b)
        {
        }

        internal void SetAllowAutoRedirect(bool b)
        {
        }

        internal void SetLimit(int b)
        {
        }

        /// <summary>
        /// Needs a response. Returns null when the header is absent.
        /// </summary>
        internal TextValue GetHeader(string b)
        {
            return (TextValue)Response.Headers[b];
        }

        /// <summary>
        /// Unrestricted names go straight into Request.Headers. Restricted names cannot be set
        /// through the indexer, so two specific ones are mapped onto request properties, and any
        /// other restricted name is dropped silently.
        /// </summary>
        public void SetHeader(string b, string c)
        {
            if (!WebHeaderCollection.IsRestricted(b))
            {
                Request.Headers[b] = c;
                return;
            }
            // Takes the text after the first '=' and before the next '-'. For example,
            // "bytes=100-200" yields 100, and AddRange(100) asks for everything from offset 100
            // on. A value without '=' throws IndexOutOfRangeException.
            if (Delayer.t(b, ConnectionPolicy.BuildText(1, 1, 847213388), 112, '\u0013'))
            {
                char[] valueSeparator = new char[] { '=' };
                char[] rangeSeparator = new char[] { '-' };
                long start = MainForm2.PageSpec.ReadLong((TextValue)c.Split(valueSeparator, 2)[1].Split(rangeSeparator, 2)[0], 413, '\u01D9');
                Request.AddRange(start);
                return;
            }
            // A value that passes the first check enables KeepAlive, a value equal to "\0"
            // disables it, and anything else leaves KeepAlive unchanged.
            if (Delayer.t(b, "\u0001", 866, '\u0301'))
            {
                if (Delayer.t(c, "t", 814, '\u034D'))
                {
                    Request.KeepAlive = true;
                }
                else if (c.Equals("\0"))
                {
                    Request.KeepAlive = false;
                }
            }
        }
        /// <summary>
        /// Goes through Request.GetResponse rather than the Response field.
        /// HttpWebRequest.GetResponse throws WebException for error statuses, so 4xx and 5xx
        /// answers surface as exceptions, not as a description.
        /// </summary>
        public string GetStatusDescription()
        {


            return ((HttpWebResponse)Request.GetResponse()).StatusDescription;
        }
        /// <summary>
        /// Allowed once per instance, and a second call throws. ConnectionLimit is set on the
        /// ServicePoint, which is shared with other requests to the same host.
        /// </summary>
        public void Execute()
        {
            if (Response != null)
            {
                throw new Exception("/y/rn/im:191:14error");
            }
            Request.ServicePoint.ConnectionLimit = DefaultEndpoints.r;
            this.Response = this.Request.GetResponse();
        }
        public int GetStatusCode()
        {
            return (int)((HttpWebResponse)Request.GetResponse()).StatusCode;
        }
        /// <summary>
        /// Needs Execute first. The wrapper is created on the first call and cached, so later calls
        /// and GetStream return the same object.
        /// </summary>
        public ContentHolder EnsureResponseStream()
        {
            if (this.Response == null)
            {
                throw new Exception("\u0004\0\u0006\u0005\u0004\u0003");
            }
            if (this.ResponseStream != null)
            {
                return this.ResponseStream;
            }
            this.ResponseStream = new ContentHolder(Request.GetResponse().GetResponseStream());
            this.ResponseStream.l = true;
            return this.ResponseStream;
        }
        /// <summary>
        /// Unlike EnsureResponseStream, this builds a new wrapper on every call and does not store
        /// it in ResponseStream, so AbortSafely will not close it.
        /// </summary>
        public Converted OpenResponseStream()
        {
            if (Response == null)
            {
                throw new Exception("/y/rn/gh:517:-1");
            }
            return new Converted(Request.GetResponse().GetResponseStream());
        }
        public ContentHolder GetStream()
        {


            return EnsureResponseStream();
        }

        internal static long GetRequestLength(WebRequest b)
        {
            return b.ContentLength;
        }

        internal ResourceBase.RouteBinding GetProxy()
        {
            return null;
        }

        /// <summary>
        /// When the check on name passes, the value goes to Request.Referer, because Referer is
        /// restricted and assigning it through Headers throws ArgumentException. Every other name
        /// uses the indexer, which throws for any other restricted name.
        /// </summary>
        internal void AddHeader(TextValue name, TextValue value)
        {
            if (TextLoader.CheckFlag(NetworkHelpers2.ResolveValue<object, TextValue>(name, StringDecoder.DecodeString(null, 8, 1746457891), 930, 975), '\u0324', '\u0308'))
            {
                Request.Referer = (string)value;
                return;
            }
            Request.Headers[(string)name] = (string)value;
        }

        /// <summary>
        /// Used only as SetProtocol's parameter, and SetProtocol ignores it.
        /// </summary>
        internal enum SecurityMode : int
        {
            Default = 0,
            Strict = 1,
            Relaxed = 2
        }
        public void Cancel()
        {

        }
    }
}
