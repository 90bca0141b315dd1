using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using App.Data;
using Utilities;
using Xunit;
using TextValue = App.Data.StringValue;

namespace App.Tests
{
    /// <summary>
    /// A small HTTP server on 127.0.0.1: /file answers ranged GETs (206 with Content-Range) with
    /// its body, /moved redirects to /file, /loop to itself, /upload takes a POST body, every other
    /// path is a 404;
    /// Calls counts the requests.
    /// </summary>
    public sealed class TestServer : IDisposable
    {
        public readonly byte[] Body = Enumerable.Range(0, 300000).Select(i => (byte)(i * 7 % 251)).ToArray();
        public readonly HttpListener Listener = new HttpListener();
        public readonly string Root;
        public byte[] Uploaded;
        public int Calls;

        public TestServer(byte[] body = null)
        {
            Body = body ?? Body;
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Root = "http://127.0.0.1:" + port + "/";
            Listener.Prefixes.Add(Root);
            Listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (Listener.IsListening)
            {
                HttpListenerContext context;
                try { context = Listener.GetContext(); } catch { return; }
                Interlocked.Increment(ref Calls);
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                string path = context.Request.Url.AbsolutePath;
                if (path.StartsWith("/moved"))
                {
                    response.StatusCode = 302;
                    response.RedirectLocation = Root + "file";
                }
                else if (path.StartsWith("/loop"))
                {
                    response.StatusCode = 302;
                    response.RedirectLocation = Root + "loop";
                }
                else if (path.StartsWith("/upload"))
                {
                    MemoryStream received = new MemoryStream();
                    context.Request.InputStream.CopyTo(received);
                    Uploaded = received.ToArray();
                }
                else if (path.StartsWith("/file"))
                {
                    long start = 0, end = Body.Length - 1;
                    string range = context.Request.Headers["Range"];
                    if (range != null)
                    {
                        string[] parts = range.Substring(6).Split('-');
                        start = long.Parse(parts[0]);
                        if (parts[1].Length > 0) end = Math.Min(end, long.Parse(parts[1]));
                        response.StatusCode = 206;
                        response.AddHeader("Content-Range", "bytes " + start + "-" + end + "/" + Body.Length);
                    }
                    response.ContentLength64 = end - start + 1;
                    for (long at = start; at <= end; at += 8192)
                    {
                        response.OutputStream.Write(Body, (int)at, (int)Math.Min(8192, end - at + 1));
                    }
                }
                else
                {
                    response.StatusCode = 404;
                }
                response.Close();
            }
            catch (Exception)
            {
                try { response.Abort(); } catch { }
            }
        }

        public void Dispose()
        {
            Listener.Close();
        }
    }

    public class DownloadTests
    {
        private static ResourceBase Session(string url, bool pooled)
        {
            // The session CreateWriter builds for an address once its scheme is accepted.
            return new ContentResolver((TextValue)url).BuildView((Flag)pooled);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ARangedGetAnswers206WithTheRestOfTheFile(bool pooled)
        {
            using (TestServer server = new TestServer())
            {
                ResourceBase session = Session(server.Root + "file", pooled);
                session.AddPair("Range", "bytes=100000-");
                session.CreateClient();
                Assert.Equal(206, session.GetStatusCode());
                Assert.Equal(200000L, session.GetContentLength());
                // The body is read up to its length, as a segment reads up to its range end: the
                // pooled client's connection stays open after it.
                byte[] read = new byte[200000];
                Stream content = (Stream)session.GetContent();
                for (int at = 0, n = 1; at < read.Length && n > 0; at += n)
                {
                    n = content.Read(read, at, read.Length - at);
                }
                Assert.Equal(server.Body.Skip(100000).ToArray(), read);
                session.DisposeResources();
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ARedirectIsFollowedAndAMissingFileIs404(bool pooled)
        {
            using (TestServer server = new TestServer())
            {
                ResourceBase moved = Session(server.Root + "moved", pooled);
                moved.CreateClient();
                Assert.Equal(200, moved.GetStatusCode());
                Assert.Equal((long)server.Body.Length, moved.GetContentLength());
                moved.DisposeResources();
                ResourceBase missing = Session(server.Root + "missing", pooled);
                missing.CreateClient();
                Assert.Equal(404, missing.GetStatusCode());
                missing.DisposeResources();
                // A redirect to itself ends after the handler's hop limit.
                ResourceBase loop = Session(server.Root + "loop", pooled);
                Assert.True(System.Threading.Tasks.Task.Run(() => loop.CreateClient()).Wait(30000));
                Assert.Equal(302, loop.GetStatusCode());
                loop.DisposeResources();
            }
        }

        [Fact]
        public void APostSendsTheBodyWrittenBeforeTheRequest()
        {
            using (TestServer server = new TestServer())
            {
                ResourceBase session = Session(server.Root + "upload", false);
                session.SetUserAgent(ConfigStore.ResolveString(6, 1470444068, null));
                Stream body = session.GetResponseStream().Stream;
                body.Write(server.Body, 0, 5000);
                session.CreateClient();
                Assert.Equal(200, session.GetStatusCode());
                Assert.Equal(server.Body.Take(5000).ToArray(), server.Uploaded);
                Assert.Throws<Exception>(() => session.GetResponseStream());
                session.DisposeResources();
            }
        }
    }
}
