/*
 * Wraps one HTTP request and its response on top of HttpClient. Callers first set options, headers
 * and an optional request body, and then call CreateClient, which builds the handler and client,
 * applies the settings, sends once and keeps the response in Response. IsSecure selects a
 * PooledHttpClient or a plain HttpClient at each step: building, sending, reading content, mode
 * changes and disposal. The read methods require that response, and DisposeResources or
 * ReleaseResponse free what the send allocated, both under a lock on the instance.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using y;

namespace Utilities {
    public class HttpSession {
        /// <summary>
        /// Only passed through to the pooled client by ApplyMode.
        /// </summary>
        internal enum ReadMode {
            Default,
            Read,
            Write,
        }
        /// <summary>
        /// Assigned once in the static constructor and used as the log target when disposal fails.
        /// </summary>
        internal static TextValue LogSource;
        private string url;
        private bool useCookies;
        /// <summary>
        /// Must be set before CreateClient, because the client type is chosen there and later casts
        /// to PooledHttpClient rely on it.
        /// </summary>
        public bool IsSecure;
        /// <summary>
        /// Stored by SetRetryCount and applied in CreateClient as the client timeout, via
        /// ToTimeSpan; 0 leaves the client default.
        /// </summary>
        private int timeout;
        /// <summary>
        /// Stored by SetTimeoutSeconds and copied only onto a pooled client's timeoutMs.
        /// </summary>
        private int handlerTimeout;
        /// <summary>
        /// Filled on the first GetCachedContent call after a response exists, then returned on
        /// every later call.
        /// </summary>
        private ContentHolder cachedContent;
        /// <summary>
        /// Request body buffer, created on first ReadResponseStream call and read only by the
        /// plain-client branch of Send.
        /// </summary>
        private System.IO.MemoryStream body;
        /// <summary>
        /// Null until CreateClient sends; a second CreateClient throws while it is set.
        /// </summary>
        public HttpResponseMessage Response;
        internal static readonly int RetryLimit;
        internal static readonly int BufferSize;
        private TextValue entry;
        /// <summary>
        /// Kept only when IsSecure is true, and handed to the pooled client in CreateClient.
        /// </summary>
        private TrackedList<string> headerValues;
        private ResponseHolder.RequestContext context;
        internal void SetPriority(int value) {
        }
        internal void SetVerbose(bool value) {
        }
        internal void SetUserAgent(string value) {
            context.k = value;
        }
        internal void SetAutoRedirect(bool value) {
            context.m = value;
        }
        /// <summary>
        /// Returns a new, empty map on each call.
        /// </summary>
        internal HeaderMap<TextValue, List<TextValue>> CreateHeaderMap() {
            return new HeaderMap<TextValue, List<TextValue>>();
        }
        public void SetUseCookies(bool value) {
            useCookies = value;
        }
        /// <summary>
        /// Every setter whose value is read here must run first, because the handler and client are
        /// built from the values at this moment.
        /// </summary>
        public void CreateClient() {
            HttpClientHandler handler = new HttpClientHandler();
            WindowHelper.ApplyCookieSetting<HttpClientHandler>(handler, useCookies, 1007, 936);
            BrowserHelpers2.ConfigureRedirects<HttpClientHandler>(handler, context.m, 513, 514);
            // The pooled client receives headerValues and handlerTimeout, so SetHeaderValues and
            // SetTimeoutSeconds have effect only if called earlier.
            if (IsSecure) {
                context.t = new PooledHttpClient(handler);
                ((PooledHttpClient)context.t).SetRawHeaders(headerValues);
                ((PooledHttpClient)context.t).timeoutMs = handlerTimeout;
            } else {
                context.t = new HttpClient(handler);
            }
            if (timeout != 0) {
                ConfigStore.ConfigSnapshot.SetTimeout<HttpClient>(context.t, ContentResolver.ToTimeSpan(timeout, '̞', 846), 943, 985);
            }
            // The flag stored by SetAllowStreaming chooses which of two fixed default header pairs
            // is added.
            if (context.u) {
                SessionState.u<HttpHeaders, string, string>(ConfigStore.ConfigSnapshot.GetDefaultHeaders<HttpClient>(context.t, 835, 887), StringTable.DecodeTypedEntry(4, typeof(FormBuilder.ApplyHandler), 968263957), Downloader.DecodeString(2L, 6, 568809551), 180, 'Ò');
            } else {
                SessionState.u<HttpHeaders, string, string>(ConfigStore.ConfigSnapshot.GetDefaultHeaders<HttpClient>(context.t, 434, 390), StringTable.DecodeTypedEntry(2, typeof(it), 968263955), StringTable.DecodeEntry('Ç', 'å', 1811721876, 0), 905, 'ϯ');
            }
            // Copies every pair added through AddPair or AddHeader into the client's default
            // headers without header-name validation, so each one goes out on the request.
            foreach (KeyValuePair<TextValue, TextValue> pair in context.a.AsEnumerable()) {
                ConfigStore.ConfigSnapshot.GetDefaultHeaders<HttpClient>(context.t, 868, 848).TryAddWithoutValidation(DesignSurface.EntryComparer.ToStringKey<TextValue>(pair.Key, 44, 126), (string)pair.Value);
            }
            if (Response != null) {
                throw new Exception(StringDecryptor.DecodeString(6, 331856363, 9L, null));
            }
            // The send blocks until response headers arrive.
            Response = Send();
        }
        /// <summary>
        /// Chooses the call from the value SetUserAgent stores, uppercased. The first match sends
        /// through GetAsync or the pooled SendWithRedirects, and the second sends a POST or the
        /// pooled Dispatch. A third value throws, and any other value returns null. All calls use
        /// ResponseHeadersRead, so the body stays unread until content is requested.
        /// </summary>
        private HttpResponseMessage Send() {
            if (Delayer.t<string, string>(ValueHelpers.ConvertToUpper<string>(context.k, 'ǰ', 406), StringTable.DecodeTypedEntry(8, typeof(ThreadHost), 968263945), 672, '˃')) {
                if (IsSecure) {
                    return ((PooledHttpClient)context.t).SendWithRedirects(new ColumnValue(ObjectConverters.CastEntry<string>(url, '\u0087', 'ö')), HttpCompletionOption.ResponseHeadersRead);
                }
                else {
                    return context.t.GetAsync((Uri)new ColumnValue(ObjectConverters.CastEntry<string>(url, '˓', 'ʢ')), HttpCompletionOption.ResponseHeadersRead).Result;
                }
            }
            if (Delayer.t<string, string>(ValueHelpers.ConvertToUpper<string>(context.k, 'ϒ', 948), ConfigStore.ResolveString(6, 1470444068, null), 837, '̦')) {
                if (IsSecure) {
                    return ((PooledHttpClient)context.t).Dispatch(new ColumnValue(ObjectConverters.CastEntry<string>(url, 'z', '\u000B')), HttpCompletionOption.ResponseHeadersRead);
                }
                else {
                    // The body written through GetResponseStream before the send is the content.
                    context.h = new ByteArrayContent(body == null ? new byte[0] : body.ToArray());
                    // The body is copied with ToArray, so writes after this point are not sent; an
                    // empty array is posted when nothing was written.
                    return context.t.SendAsync(new HttpRequestMessage(HttpMethod.Post, (Uri)new ColumnValue(ObjectConverters.CastEntry<string>(url, 'ƾ', 'Ǐ'))) { Content = context.h }, HttpCompletionOption.ResponseHeadersRead).Result;
                }
            }
            if (context.k.ToUpper().Equals(StringDecoder.DecodeString(null, 5, 1746457908))) {
                throw new Exception(StringDecryptor.DecodeString(5, 331856331, 15L, null));
            }
            return null;
        }
        /// <summary>
        /// Guards ReadResponseStream so that the buffer cannot be handed out after Response has
        /// been set.
        /// </summary>
        public Converted GetResponseStream() {
            // The request body can be written only until the request is sent.
            if (Response == null) {
                return ReadResponseStream();
            }
            throw new Exception(ConnectionPolicy.BuildText(7, 9, 847213402));
        }
        /// <summary>
        /// Has no send-state check and wraps the same MemoryStream on each call, so repeated writes
        /// append to one body.
        /// </summary>
        public Converted ReadResponseStream() {
            if (body == null) {
                body = new System.IO.MemoryStream();
            }
            return new Converted(body);
        }
        public string GetResponseText() {
            return ResponseHelper.GetStatusCode<HttpResponseMessage>(Response, 79, '*').ToString();
        }
        public void SetTimeoutSeconds(int value) {
            handlerTimeout = value;
        }
        public void SetRetryCount(int value) {
            timeout = value;
        }
        /// <summary>
        /// Returns the numeric status, such as 404, and throws when no request has been sent.
        /// </summary>
        public int GetStatusCode() {
            if (Response != null) {
                return (int)ResponseHelper.GetStatusCode<HttpResponseMessage>(Response, 608, 'ȅ');
            }
            throw new Exception(StringTable.DecodeTypedEntry(4, typeof(DownloadViews.RecordWriter), 968263951));
        }
        public void SetAllowStreaming(bool value) {
            context.u = value;
        }
        public void AddPair(string name, string value) {
            context.a.Set(ObjectConverters.CastEntry<string>(name, '\u009C', 'í'), (TextValue)value);
        }
        /// <summary>
        /// Throws before a response exists; afterwards it builds the content holder once, marks its
        /// l flag, and caches it.
        /// </summary>
        public ContentHolder GetCachedContent() {
            if (Response != null) {
                if (cachedContent != null) {
                    return cachedContent;
                }
                cachedContent = CreateContent();
                cachedContent.l = true;
                return cachedContent;
            }
            throw new Exception(ConnectionPolicy.BuildText(1, 12, 847213404));
        }
        /// <summary>
        /// Builds a new holder around the response stream on each call, without caching; the pooled
        /// path expects the content to be a PooledHttpClient.StreamingContent.
        /// </summary>
        public ContentHolder CreateContent() {
            if (IsSecure) {
                return new ContentHolder(((PooledHttpClient.StreamingContent)SessionHandler.GetContent<HttpResponseMessage>(Response, 'ȩ', 595)).GetStream());
            }
            else {
                return new ContentHolder(SessionHandler.GetContent<HttpResponseMessage>(Response, '¨', 210).ReadAsStreamAsync().Result);
            }
        }
        /// <summary>
        /// Goes through the cache, unlike CreateContent.
        /// </summary>
        public ContentHolder GetContent() {
            return GetCachedContent();
        }
        public void SetPassive(bool value) {
        }
        public void InitializeEntry() {
            entry = StringTable.CastToPayload<global::g.EntryValue>(new global::g.EntryValue(), 201, 'ü');
        }
        /// <summary>
        /// Starts with a default value for context.k, an empty header store and redirects on; the
        /// address is kept only as a string until the send.
        /// </summary>
        public HttpSession(string address) {
            context = new ResponseHolder.RequestContext();
            context.k = StringTable.DecodeTypedEntry(1, typeof(DownloadViews.AdapterCategory), 968263936);
            context.a = new DictionaryStore<TextValue, TextValue>();
            // Redirects are followed unless SetAutoRedirect turns it off.
            context.m = true;
            url = address;
        }
        public void Reset() {
        }
        /// <summary>
        /// Does nothing for a plain client, and needs CreateClient to have run when IsSecure is
        /// true.
        /// </summary>
        internal void ApplyMode(HttpSession.ReadMode mode, bool enabled) {
            if (IsSecure) {
                ((PooledHttpClient)context.t).HandleEvent(mode, enabled);
            }
        }
        /// <summary>
        /// Ignored unless IsSecure is already true, so set IsSecure first.
        /// </summary>
        internal void SetHeaderValues(TrackedList<string> values) {
            if (IsSecure) {
                headerValues = values;
            }
        }
        /// <summary>
        /// Returns the pooled client's Adapter, or null for a plain client or before CreateClient.
        /// </summary>
        internal ResourceBase.RouteBinding GetHandlerInfo() {
            if (IsSecure) {
                if (context.t != null) {
                    if (context.t is PooledHttpClient) {
                        return ((PooledHttpClient)context.t).Adapter;
                    }
                }
                return null;
            }
            return null;
        }
        /// <summary>
        /// Each release step sits in its own try block, so one failure does not skip the rest. A
        /// pooled client only closes its connection. A plain client disposes, in order, the request
        /// content, the response and the client.
        /// </summary>
        public void DisposeResources() {
            object syncRoot = this;
            bool lockTaken = false;
            try {
                HttpHeaderHelpers.LockObject<object>(syncRoot, ref lockTaken, 'ɴ', 559);
                if (context.t != null) {
                    try {
                        if (IsSecure) {
                            try {
                                if (context.t != null) {
                                    ((PooledHttpClient)context.t).CloseConnection();
                                }
                            } catch (Exception) {
                            }
                        } else {
                            try {
                                if (context.h != null) {
                                    PayloadHelpers.DisposeContent<HttpContent>(context.h, 765, 'ʔ');
                                }
                            } catch (Exception) {
                            }
                            try {
                                if (Response != null) {
                                    NetworkAdapterInfo.DisposeResponse<HttpResponseMessage>(Response, 135, 232);
                                }
                            } catch (Exception) {
                            }
                            try {
                                if (context.t != null) {
                                    NetworkProbe.ReleaseClient<HttpMessageInvoker>(context.t, '\u0011', 28);
                                }
                            } catch (Exception) {
                            }
                        }
                    } catch (Exception ex) {
                        // Logs exceptions thrown outside the inner per-step catch blocks.
                        Logger.WriteLog(LogSource, (TextValue)string.Concat(Downloader.DecodeString(8L, 4, 568809542), ex));
                    }
                }
            } finally {
                if (lockTaken) {
                    Monitor.Exit(syncRoot);
                }
            }
        }
        /// <summary>
        /// Disposes only the response under the same lock; the client stays usable for disposal
        /// later, and Response stays set, so CreateClient still throws afterwards.
        /// </summary>
        public void ReleaseResponse() {
            object syncRoot = this;
            bool lockTaken = false;
            try {
                HttpHeaderHelpers.LockObject<object>(syncRoot, ref lockTaken, '˨', 691);
                if (Response != null) {
                    try {
                        NetworkAdapterInfo.DisposeResponse<HttpResponseMessage>(Response, 57, 86);
                    } catch (Exception ex) {
                        Logger.WriteLog(LogSource, ObjectConverters.CastEntry<string>(Helpers.LookupTable.ConcatPair<object, object>(StringTable.DecodeEntry('W', '\u0084', 1811721971, 5), ex, 'ě', 262), 'U', '$'));
                    }
                }
            } finally {
                if (lockTaken) {
                    Monitor.Exit(syncRoot);
                }
            }
        }
        public void AddHeader(string name, string value) {
            context.a.Set(ObjectConverters.CastEntry<string>(name, 'Ȼ', 'Ɋ'), (TextValue)value);
        }
        /// <summary>
        /// Returns -1 when the content has no Content-Length or when reading it throws, for example
        /// before a response exists.
        /// </summary>
        public long GetContentLength() {
            try {
                long? length = ResponseHolder.GetContentHeaders<HttpContent>(SessionHandler.GetContent<HttpResponseMessage>(Response, 'ȓ', 617), 398, 'Ǆ').ContentLength;
                if (length.HasValue) {
                    length = ResponseHolder.GetContentHeaders<HttpContent>(SessionHandler.GetContent<HttpResponseMessage>(Response, 'ű', 267), 980, 'Ξ').ContentLength;
                    return length.Value;
                }
            } catch (Exception) {
            }
            return -1L;
        }
        /// <summary>
        /// Names that start with a fixed prefix are read from the content headers, and the others
        /// from the response headers. Only the first value is returned, and an empty TextValue is
        /// returned when nothing is found or a lookup throws.
        /// </summary>
        public TextValue GetHeaderValue(string name) {
            try {
                IEnumerable<string> values = null;
                if (NetworkAdapterInfo.HasPrefix<string, string>(name, StringTable.DecodeEntry('Ã', '\u009D', 1811721928, 0), 834, 817)) {
                    PlaybackControl.TryGetHeaderValues<HttpHeaders, string>(ResponseHolder.GetContentHeaders<HttpContent>(SessionHandler.GetContent<HttpResponseMessage>(Response, '̥', 863), 846, '̄'), name, ref values, 4, 'B');
                } else {
                    PlaybackControl.TryGetHeaderValues<HttpHeaders, string>(HttpHeaderHelpers.GetResponseHeaders<HttpResponseMessage>(Response, 326, 'Ž'), name, ref values, 432, 'Ƕ');
                }
                if (values != null) {
                    foreach (string value in values) {
                        // Returns inside the loop, so any further values for the name are ignored.
                        return ObjectConverters.CastEntry<string>(value, 'þ', '\u008F');
                    }
                }
            } catch (Exception) {
            }
            return new TextValue();
        }
        /// <summary>
        /// Returns null when there is no response or request message, or when the comparison fails;
        /// otherwise returns the request URI text.
        /// </summary>
        internal TextValue GetRequestUri() {
            TextValue result = null;
            if (Response != null) {
                if (Helpers.Comparer.GetRequestMessage<HttpResponseMessage>(Response, 'ɲ', 561) != null) {
                    if (RequestValidator.CompareUris<Uri, Uri>(MainForm2.PageSpec.GetRequestUri<HttpRequestMessage>(Helpers.Comparer.GetRequestMessage<HttpResponseMessage>(Response, '\u00AD', 238), 'ϻ', 994), null, 974, 'Υ')) {
                        result = (TextValue)Response.RequestMessage.RequestUri.ToString();
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Sets the shared log target and the two constants, RetryLimit to 200 and BufferSize to
        /// 206, once before first use.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static HttpSession() {
            ResourceLoader4.InitializeResolver();
            LogSource = ObjectConverters.CastEntry<string>(StringTable.DecodeTypedEntry(2, typeof(ConnectionHandler), 968264062), 'ͮ', '̟');
            RetryLimit = 200;
            BufferSize = 206;
        }
    }
}
