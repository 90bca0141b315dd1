/*
 * Sends HTTP/1.1 requests over a TCP socket that the class opens itself, and can optionally bind
 * that socket to the IPv4 address of a chosen network interface. SendWithRedirects drives the
 * work: each hop calls ConnectAndSend, which resolves the host, connects and writes the request
 * line and default headers. It then reads the response head byte by byte and parses the status and
 * headers into an HttpResponseMessage. The shared connectionState carries the target address,
 * method, socket, raw header text and parsed content length between these steps. CloseConnection
 * tears down the socket and stream before a redirect is followed. For https the exchange goes
 * through a ConnectionStream created lazily by the nested StreamingContent, which is also the
 * response content and reports its length from the parsed Content-Length.
 */
using System;
using y;
using System.Net;
using System.Net.Http;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Sockets;
using System.IO;
using System.Text;

using System.Text.RegularExpressions;

using System.Net.NetworkInformation;

namespace Utilities
{
    internal sealed partial class PooledHttpClient : System.Net.Http.HttpClient
    {
        private HttpCompletionOption completionOption;
        private StreamingContent requestContent;
        private IPAddress[] resolvedAddresses;
        /// <summary>
        /// Overwritten for each interface id tried, so after ConnectAndSend it holds the binding of
        /// the last id looked up, which is the one that connected when the connection succeeded.
        /// </summary>
        public ResourceBase.RouteBinding Adapter;
        private long lengthHint;
        private NetworkAdapterInfo adapterWrapper;
        /// <summary>
        /// Interface ids compared in FindInterface; when set, ConnectAndSend tries them in list
        /// order and keeps the first that connects, and when null it connects without binding a
        /// local address.
        /// </summary>
        private TrackedList<string> rawHeaders;
        public string lastHost;
        internal int timeoutMs;
        private bool autoRedirect;
        /// <summary>
        /// Per-request state used by every step: ConnectAndSend fills Address, Response and
        /// Connection, WriteRequest reads Method and Address, ReadStatusLine accumulates the raw
        /// response head in Host and the parsed Content-Length in Length, and StreamingContent
        /// reads Length back.
        /// </summary>
        private Downloader.RequestContext connectionState;

        /// <summary>
        /// Length starts at -1 so the content reports no known length until a response head is
        /// parsed; the handler is kept because SendWithRedirects reads its redirect settings from
        /// it, and requests use GET until Dispatch switches the method.
        /// </summary>
        public PooledHttpClient(HttpClientHandler handler) : base(handler)
        {
            connectionState.Length = -1L;
            connectionState.Method = System.Net.Http.HttpMethod.Get;
            timeoutMs = 15000;
            autoRedirect = true;
            connectionState.Handler = handler;
        }

        public void HandleEvent(HttpSession.ReadMode mode, bool value)
        {
        }

        /// <summary>
        /// Disposes the stream first, then the socket, swallowing any error from either; the
        /// finally clears both references even when disposal throws, so the next GetStream builds a
        /// new ConnectionStream instead of returning the closed one.
        /// </summary>
        public void CloseConnection()
        {
            try
            {
                if (requestStream != null)
                {
                    try
                    {
                        requestStream.Dispose();
                    }
                    catch (Exception)
                    {

                    }
                }

                if (connectionState.Connection != null)
                {
                    try
                    {
                        connectionState.Connection.Dispose();
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            catch { }
            finally
            {
                connectionState.Connection = null;
                requestStream = null;
            }
        }

        public HttpResponseMessage Dispatch(Uri rUri, HttpCompletionOption completionOption)
        {
            // The method is stored in connectionState, so it stays POST for every later request on
            // this instance, including redirect hops.
            connectionState.Method = System.Net.Http.HttpMethod.Post;

            return SendWithRedirects(rUri, completionOption);
        }

        /// <summary>
        /// With MaxAutomaticRedirections of 2 and a server that always answers 302, the first two
        /// responses are followed (iRedirects 0 and 1) and the third is returned as is, so at most
        /// that many extra requests are sent.
        /// </summary>
        public HttpResponseMessage SendWithRedirects(Uri rUri, HttpCompletionOption completionOption)
        {
            HttpResponseMessage rResponse = null;
            Uri currentUri = rUri;
            int iRedirects = 0;

            this.completionOption = completionOption;

            while (true)
            {
                rResponse = ConnectAndSend(currentUri);

                // Redirects are followed only while the handler allows it, and at most
                // MaxAutomaticRedirections times.
                if (!connectionState.Handler.AllowAutoRedirect || !IsRedirect(rResponse) || iRedirects >= connectionState.Handler.MaxAutomaticRedirections)
                {
                    return rResponse;
                }

                iRedirects++;

                // Each hop opens a new socket in ConnectAndSend, so the previous one is released
                // here before the next request.
                CloseConnection();

                Uri location = rResponse.Headers.Location;

                if (location != null && !location.IsAbsoluteUri)
                {
                    location = new Uri(currentUri, location);
                }

                // The original URI is compared with the resolved Location, so a scheme change is
                // caught before the next request is sent.
                if (location != null && !string.Equals(rUri.Scheme, location.Scheme))
                {
                    throw new Exception("HttpClient redirect scheme changed. ");
                }

                currentUri = location;
            }
        }

        /// <summary>
        /// Only 301, 302 and 303 count; 307, 308 and any other status are handed back to the caller
        /// unchanged.
        /// </summary>
        private bool IsRedirect(HttpResponseMessage rResponse)
        {
            if (rResponse.StatusCode == HttpStatusCode.Redirect || rResponse.StatusCode == HttpStatusCode.MovedPermanently || rResponse.StatusCode == HttpStatusCode.SeeOther)
            {
                return true;
            }

            return false;
        }

        public HttpResponseMessage ConnectAndSend(Uri rUri)
        {
            Exception lastError = null;
            bool isConnected = false;

            connectionState.Address = rUri;

            connectionState.Response = new HttpResponseMessage();

            // NotFound is the status reported if the status line is never parsed, for example
            // after an empty reply.
            connectionState.Response.StatusCode = HttpStatusCode.NotFound;

            // Built per hop, so after redirects the request message shows the method and URI of
            // the last request sent.
            connectionState.Response.RequestMessage = new HttpRequestMessage(connectionState.Method, rUri);

            // Its hasData flag, true only for https, decides whether WriteRequest and
            // ReadStatusLine use the ConnectionStream or the raw socket; owner must be set before
            // GetStream is called.
            requestContent = new StreamingContent(rUri.Scheme);
            requestContent.owner = this;

            connectionState.Response.Content = requestContent;

            resolvedAddresses = Array.FindAll(Dns.GetHostAddresses(string.Empty), a => a.AddressFamily == AddressFamily.InterNetwork);

            // Only IPv4 addresses are kept; if the host resolves to none, indexing [0] below
            // throws IndexOutOfRangeException before any socket is opened.
            connectionState.Addresses = Array.FindAll(Dns.GetHostAddresses(rUri.Host), a => a.AddressFamily == AddressFamily.InterNetwork);

            connectionState.LocalAddress = connectionState.Addresses[0];

            // The port comes from the URI, which supplies the scheme default (80 for http, 443 for
            // https) when none is written.
            IPEndPoint iPEndPoint = new IPEndPoint(connectionState.LocalAddress, rUri.Port);

            if (rawHeaders != null)
            {
                foreach (string sId in rawHeaders)
                {
                    Adapter = FindInterface(sId);

                    try
                    {
                        if (Adapter == null || Adapter.Source == null || Adapter.Source.CurrentNode == null)
                        {
                            continue;
                        }

                        IPAddress localAddress = null;
                        // If the text does not parse, localAddress stays null and the IPEndPoint
                        // constructor throws ArgumentNullException, which the general catch
                        // records before the next id is tried.
                        IPAddress.TryParse(Adapter.Source.CurrentNode.ToString(), out localAddress);

                        // Port 0 lets the system choose the local port; only the source address is
                        // pinned to the interface.
                        IPEndPoint localEndPoint = new IPEndPoint(localAddress, 0);

                        connectionState.Connection = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                        // Send and receive timeouts come from the inherited HttpClient Timeout
                        // property.
                        connectionState.Connection.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, (int)Timeout.TotalMilliseconds);

                        connectionState.Connection.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, (int)Timeout.TotalMilliseconds);

                        connectionState.Connection.Bind(localEndPoint);

                        connectionState.Connection.Connect(iPEndPoint);

                        isConnected = true;
                        break;
                    }
                    catch (SocketException ex)
                    {
                        // A timeout is wrapped in TransferException and other socket errors are
                        // kept as they are; either way the loop moves to the next id, and only the
                        // last error is thrown if none connects.
                        if (ex.SocketErrorCode == SocketError.TimedOut)
                        {
                            lastError = new TransferException("HttpClient connect SocketError.TimedOut. ", ex);
                        }
                        else
                        {
                            lastError = ex;
                        }

                        if (connectionState.Connection != null)
                        {
                            try
                            {
                                connectionState.Connection.Close();
                                connectionState.Connection.Dispose();
                            }
                            catch { }
                        }
                    }
                    catch (Exception ex)
                    {
                        lastError = ex;

                        if (connectionState.Connection != null)
                        {
                            try
                            {
                                connectionState.Connection.Close();
                                connectionState.Connection.Dispose();
                            }
                            catch { }
                        }
                    }
                }
            }
            else
            {
                try
                {
                    connectionState.Connection = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                    connectionState.Connection.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, (int)Timeout.TotalMilliseconds);

                    connectionState.Connection.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, (int)Timeout.TotalMilliseconds);

                    connectionState.Connection.Connect(iPEndPoint);

                    isConnected = true;
                }
                catch (SocketException ex)
                {
                    // Without interface ids there is a single attempt: socket errors other than a
                    // timeout propagate at once, while a timeout or a non-socket error is kept and
                    // thrown below.
                    if (ex.SocketErrorCode != SocketError.TimedOut)
                    {
                        throw;
                    }

                    lastError = new TransferException("HttpClient connect SocketError.TimedOut. ", ex);

                    if (connectionState.Connection != null)
                    {
                        try
                        {
                            connectionState.Connection.Close();
                            connectionState.Connection.Dispose();
                        }
                        catch { }
                    }
                }
                catch (Exception ex)
                {
                    lastError = ex;

                    if (connectionState.Connection != null)
                    {
                        try
                        {
                            connectionState.Connection.Close();
                            connectionState.Connection.Dispose();
                        }
                        catch { }
                    }
                }
            }

            // Reached when every id failed, no id matched, or the list was empty; if no connect
            // was ever attempted, lastError is null and the generic message is thrown.
            if (!isConnected)
            {
                if (connectionState.Connection != null)
                {
                    try
                    {
                        connectionState.Connection.Close();
                        connectionState.Connection.Dispose();
                    }
                    catch { }
                }

                if (lastError != null)
                {
                    throw lastError;
                }

                throw new Exception("HttpClient could not connect. ");
            }

            try
            {
                // WriteRequest must run first, because for https it creates the shared
                // ConnectionStream through GetStream, and ReadStatusLine then reads requestStream
                // directly.
                WriteRequest();

                ReadStatusLine();
            }
            catch (SocketException ex)
            {
                if (ex.SocketErrorCode != SocketError.TimedOut)
                {
                    throw;
                }

                throw new TransferException("HttpClient send SocketError.TimedOut. ", ex);
            }

            return connectionState.Response;
        }

        #region INTERFACES

        /// <summary>
        /// Returns null when no usable interface matches. Guid.ToString gives the lowercase,
        /// hyphenated form without braces, so sId must be written that way to match.
        /// </summary>
        private ResourceBase.RouteBinding FindInterface(string sId)
        {
            ResourceBase.RouteBinding binding = null;

            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();

            for (int i = 0; i < interfaces.Length; i++)
            {
                NetworkInterface netInterface = interfaces[i];

                NetworkAdapterInfo adapterInfo = new NetworkAdapterInfo(netInterface);

                string sIPAdress = null;

                /* try to get an IPV4 on the interface */
                foreach (UnicastIPAddressInformation UnicastIP in netInterface.GetIPProperties().UnicastAddresses)
                {
                    if (UnicastIP.Address.AddressFamily != AddressFamily.InterNetwork)
                    {
                        continue;
                    }

                    sIPAdress = UnicastIP.Address.ToString();

                    /* we exit on first address found */
                    break;
                }

                // Interfaces that are down, are loopback or have no IPv4 address are skipped even
                // if their id matches; new Guid throws FormatException when Id is not in GUID
                // form, and because ConnectAndSend calls this outside its try block that exception
                // leaves ConnectAndSend.
                if (sIPAdress != null && netInterface.OperationalStatus == OperationalStatus.Up && netInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                {
                    Guid xGuid = new Guid(netInterface.Id);
                    if (xGuid.ToString().Equals(sId))
                    {
                        binding = new ResourceBase.RouteBinding(new NodeHandle(sIPAdress), adapterInfo);
                        break;
                    }
                }
            }

            return binding;
        }

        #endregion

        #region SEND

        private void WriteRequest()
        {
            string sHeaders = BuildHeaderBlock();

            string sPort = "";

            // The port is appended for anything but 80, so an https request on the default port
            // still sends "Host: h:443".
            if (connectionState.Address.Port != 80)
            {
                sPort = ":" + connectionState.Address.Port;
            }

            string sRequestLine = string.Concat(new string[] { connectionState.Method.Method, " ", connectionState.Address.PathAndQuery, " HTTP/1.1" + "\r\n" + "Host: ", connectionState.Address.Host, sPort, "\r\n", sHeaders, "\r\n\r\n" });

            byte[] pRequestBuffer = Encoding.UTF8.GetBytes(sRequestLine);

            if (requestContent.hasData)
            {
                requestContent.GetStream().Write(pRequestBuffer, 0, pRequestBuffer.Length);
            }
            else
            {
                connectionState.Connection.Send(pRequestBuffer);
            }
        }

        /// <summary>
        /// Emits one line per value, so a header with two values yields two "Key: value" lines;
        /// lines are joined by CRLF with none at the end, and null is returned when
        /// DefaultRequestHeaders is empty, which string.Concat in WriteRequest treats as an empty
        /// string.
        /// </summary>
        private string BuildHeaderBlock()
        {
            string sHeaders = null;

            foreach (KeyValuePair<string, IEnumerable<string>> header in DefaultRequestHeaders)
            {
                foreach (string sValue in header.Value)
                {
                    if (sHeaders != null)
                    {
                        sHeaders = sHeaders + "\r\n";
                    }

                    sHeaders = sHeaders + header.Key + ": " + sValue;
                }
            }

            return sHeaders;
        }

        /// <summary>
        /// Reads a single byte per call so that reading stops exactly at the blank line that ends
        /// the head, leaving any body bytes unread on the socket or stream for the content to
        /// consume.
        /// </summary>
        private void ReadStatusLine()
        {
            bool bReading = true;

            connectionState.Host = string.Empty;

            connectionState.Length = 0L;

            // The limit is in kilobytes and a negative value means no limit; a limit of 64 lets
            // 65,536 bytes through and throws on the next one.
            int iMaxHeaderKb = HttpWebRequest.DefaultMaximumResponseHeadersLength;
            long lHeaderBytes = 0L;

            while (bReading)
            {
                var pBuffer = new byte[1];
                int iRead;

                if (requestContent.hasData)
                    iRead = requestStream.Read(pBuffer, 0, 1);
                else
                    iRead = connectionState.Connection.Receive(pBuffer, 0, 1, SocketFlags.None);

                // A closed connection ends the loop early; whatever arrived is still handed to
                // ReadHeaders, and an empty head leaves the status at NotFound.
                if (iRead == 0)
                {
                    break;
                }

                lHeaderBytes += iRead;

                if (iMaxHeaderKb >= 0 && lHeaderBytes > (long)iMaxHeaderKb * 1024L)
                {
                    throw new HttpRequestException("HttpClient response headers too long. ");
                }

                connectionState.Host = connectionState.Host + Encoding.UTF8.GetString(pBuffer);

                if (connectionState.Host.Contains("\r\n\r\n"))
                {
                    // The match ignores case and allows any spaces or tabs after the colon.
                    Match match = new Regex(@"Content-Length:[ \t]*([0-9]+)[^\n]*\r\n", RegexOptions.IgnoreCase).Match(connectionState.Host);

                    // A missing or zero Content-Length leaves Length at 0, so TryComputeLength
                    // reports the length as unknown; "content-length:  1234" sets 1234, and a
                    // value beyond the range of long makes long.Parse throw OverflowException.
                    if (match.Groups[1].Success && !match.Groups[1].ToString().Equals("0"))
                    {
                        connectionState.Length = long.Parse(match.Groups[1].ToString());
                    }

                    bReading = false;
                }
            }

            ReadHeaders();
        }

        private void ReadHeaders()
        {
            // Splitting drops the empty strings around the closing blank line, so only the status
            // line and header lines are visited.
            string[] aHeaders = connectionState.Host.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < aHeaders.Length; i++)
            {
                string sHeader = aHeaders[i];

                // Any line without a colon is taken as a status line, e.g. "HTTP/1.1 302 Found"
                // gives 302; a later colon-free line overrides it, and one whose second token is
                // not a number from 0 to 999 throws.
                if (!sHeader.Contains(":"))
                {
                    var aHttpHeader = sHeader.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    int iStatus;

                    if (aHttpHeader.Length < 2 || !int.TryParse(aHttpHeader[1], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out iStatus) || iStatus < 0 || iStatus > 999)
                    {
                        throw new HttpRequestException("HttpClient invalid status line. ");
                    }

                    connectionState.Response.StatusCode = (HttpStatusCode)iStatus;
                }
                else
                {
                    // Splitting into at most two parts keeps ": " inside the value, e.g. "X: a: b"
                    // gives value "a: b"; a line with no space after its colon stays a single part
                    // and becomes a name with an empty value.
                    var aHeaderPair = sHeader.Split(new string[] { ": " }, 2, StringSplitOptions.RemoveEmptyEntries);

                    if (aHeaderPair.Length == 0)
                    {
                        continue;
                    }

                    string sHeaderValue = aHeaderPair.Length > 1 ? aHeaderPair[1].Trim() : string.Empty;

                    // Content- headers go to the content's header collection, because the response
                    // header collection does not accept them and would drop them.
                    if (aHeaderPair[0].StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                    {
                        requestContent.Headers.TryAddWithoutValidation(aHeaderPair[0].Trim(), sHeaderValue);
                    }
                    else
                    {
                        connectionState.Response.Headers.TryAddWithoutValidation(aHeaderPair[0].Trim(), sHeaderValue);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Stores the given list itself; a null list makes ConnectAndSend connect without binding
        /// to an interface.
        /// </summary>
        internal void SetRawHeaders(TrackedList<string> headers)
        {
            this.rawHeaders = headers;
        }

        public sealed partial class StreamingContent : HttpContent
        {
            /// <summary>
            /// Set by ConnectAndSend right after construction; GetStream and TryComputeLength both
            /// reach back through it to the client's shared state.
            /// </summary>
            public PooledHttpClient owner;

            private string content;

            /// <summary>
            /// True only for https; it selects the ConnectionStream path in WriteRequest and
            /// ReadStatusLine instead of the raw socket.
            /// </summary>
            public bool hasData;

            public StreamingContent(string sScheme)
            {
                content = sScheme;
                if (string.Equals(sScheme, Uri.UriSchemeHttps))
                {
                    hasData = true;
                }
            }

            /// <summary>
            /// The stream is created once and kept on the owner, so the request write, the head
            /// read and later body reads share one ConnectionStream until CloseConnection clears
            /// it.
            /// </summary>
            public Stream GetStream()
            {
                if (owner.requestStream == null)
                {
                    owner.requestStream = new ConnectionStream(owner);
                }

                return owner.requestStream;
            }

            protected override Task SerializeToStreamAsync(Stream stream, TransportContext context)
            {
                return null;
            }

            protected override bool TryComputeLength(out long length)
            {
                // This reports the length parsed from the response, and claims it is known only
                // when it is positive.
                length = owner != null ? owner.connectionState.Length : 0L;

                return length > 0L;
            }
        }
    }
}
