using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App.Data;
using Xunit;

namespace App.Tests
{
    public class AppDataTests
    {
        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "appdata-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void StringValueOperations()
        {
            StringValue text = (StringValue)"Hello World";
            Assert.Equal("Hello World!", (string)(text + "!"));
            Assert.Equal("World", (string)text.Slice(6, 11));
            Assert.Equal("HELLO WORLD", (string)text.UpperCase());
            Assert.Equal("Hello There", (string)text.ReplaceOnce("World", "There"));
            Assert.Equal(new[] { "a", "b" }, Array.ConvertAll(((StringValue)"a,b").SplitToArray(","), v => (string)v));
            Assert.True(text.Equals((StringValue)"Hello World"));
            Assert.True(text.MatchesPattern("W.rld"));
            Assert.Equal("h\u00e9", (string)new StringValue(System.Text.Encoding.Unicode.GetBytes("h\u00e9"), "utf-16"));
        }

        [Fact]
        public void FlagEqualsComparesState()
        {
            Assert.True(((Flag)true).Equals((Flag)true));
            Assert.False(((Flag)true).Equals((Flag)false));
        }

        [Fact]
        public void FileItemListMoveDeleteAndSize()
        {
            string folder = NewFolder();
            string sub = Path.Combine(folder, "sub");
            new FileItem(sub).OpenFile();
            Assert.True(new FileItem(sub).IsDirectoryPath());
            string file = Path.Combine(sub, "a.txt");
            File.WriteAllText(file, "12345");
            Assert.Equal(5, new FileItem(file).GetFileSize());
            Assert.Single(new FileItem(sub).GetChildren());
            string moved = Path.Combine(folder, "b.txt");
            new FileItem(file).CopyTo(new FileItem(moved));
            Assert.True(new FileItem(moved).CheckExists());
            Assert.False(File.Exists(file));
            Assert.True(new FileItem(moved).TryCreate());
            Assert.False(File.Exists(moved));
        }

        [Fact]
        public void FileAccessorReadsWhatItWrote()
        {
            string file = Path.Combine(NewFolder(), "data.bin");
            FileAccessor accessor = new FileAccessor(new FileItem(file), "rw");
            accessor.WriteChunk(new byte[] { 1, 2, 3, 4 }, 0, 4);
            accessor.SeekTo(1);
            byte[] buffer = new byte[3];
            Assert.Equal(3, accessor.ReadFully(buffer));
            Assert.Equal(new byte[] { 2, 3, 4 }, buffer);
            accessor.Flush();
            FileAccessor reader = new FileAccessor(new FileItem(file), "r");
            Assert.Equal(3, reader.ReadChunk(buffer, 0, 3));
            reader.Flush();
        }

        [Fact]
        public void FileStreamsAndMd5()
        {
            string file = Path.Combine(NewFolder(), "hash.txt");
            File.WriteAllText(file, "");
            ManagedFileStream output = new ManagedFileStream(new FileItem(file));
            new ByteWriter(output).WriteAll(System.Text.Encoding.ASCII.GetBytes("abc"));
            output.Finish();
            ReadFileStream input = new ReadFileStream(file);
            byte[] buffer = new byte[8];
            Assert.Equal(3, input.ReadBuffer(buffer));
            input.Release();
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", (string)FileHasher.ComputeHash((StringValue)file));
            // Hashing leaves the file free for a writer.
            File.Open(file, FileMode.Open, FileAccess.Write, FileShare.None).Dispose();
        }

        [Fact]
        public void FileDataStoreLoadsEntriesAndLocalisedLookup()
        {
            Directory.CreateDirectory(FileDataStore.DataDirectory);
            string element = ThreadEntry.ResolveLookupString('\u0014', 3, 647841361, null);
            string nameAttribute = StringDecoder.DecodeString(1, null, 4, 626561752);
            string pattern = "values" + StringDecoder2.DecodeString(null, 1755895954, 1);
            string localised = "values" + AddKeyException.DecodeString(null, 3, 234482038, 19) + "de";
            File.WriteAllText(FileDataStore.DataDirectory + pattern, "<r><" + element + " " + nameAttribute + "=\"greeting\">hello</" + element + "></r>");
            File.WriteAllText(FileDataStore.DataDirectory + localised, "<r><" + element + " " + nameAttribute + "=\"greeting\">hallo</" + element + "></r>");
            FileDataStore.WriteXmlValues(pattern);
            FileDataStore.WriteXmlValues(localised);
            FileDataStore store = new FileDataStore();
            Locale saved = Locale.GetCurrent();
            try
            {
                Locale.SetCurrent(new Locale("en-US"));
                Assert.Equal("hello", (string)store.ResolvePath("x/greeting", (StringValue)pattern));
                Locale.SetCurrent(new Locale("de-DE"));
                Logger.Lookup.Set("de", "de");
                Assert.Equal("hallo", (string)store.ResolvePath("x/greeting", (StringValue)pattern));
            }
            finally
            {
                Locale.SetCurrent(saved);
            }
        }

        [Fact]
        public void LoggerWritesItsLog()
        {
            Logger.LoggingEnabled = true;
            Logger.OpenLogWriter();
            Logger.WriteLog((StringValue)"net", (StringValue)"probe done");
            string path = ((FileStream)Logger.LogWriter.BaseStream).Name;
            Logger.FlushLog();
            Assert.Null(Logger.LogWriter);
            Assert.Contains("probe done", File.ReadAllText(path));
            Logger.LoggingEnabled = false;
        }

        private sealed class Runner : TaskRunner<object, object, object>
        {
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            public int Thread;

            protected override StringDecoder Execute(params StringDecoder[] args)
            {
                Thread = System.Threading.Thread.CurrentThread.ManagedThreadId;
                return null;
            }

            protected override void Notify(StringDecoder result)
            {
                Done.Set();
            }
        }

        [Fact]
        public void WorkersDispatcherAndTaskRunner()
        {
            ManualResetEvent ran = new ManualResetEvent(false);
            new SyncDispatcher().ScheduleAction(() => ran.Set());
            Assert.True(ran.WaitOne(5000));
            DateTime start = DateTime.Now;
            ManualResetEvent delayed = new ManualResetEvent(false);
            new SyncDispatcher().ScheduleDelayed(() => delayed.Set(), 200);
            Assert.True(delayed.WaitOne(5000));
            Assert.True((DateTime.Now - start).TotalMilliseconds >= 190);
            Runner runner = new Runner();
            runner.Start();
            Assert.True(runner.Done.WaitOne(5000));
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, runner.Thread);
        }

        [Fact]
        public void DispatcherPostsToTheUiThread()
        {
            using (Form form = new Form())
            {
                form.CreateControl();
                IntPtr handle = form.Handle;
                Logger.MainForm = form;
                int thread = 0;
                new SyncDispatcher(Flag2.CreateEnabled()).ScheduleAction(() => thread = Thread.CurrentThread.ManagedThreadId);
                for (int i = 0; i < 100 && thread == 0; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, thread);
                Logger.MainForm = null;
            }
        }

        [Fact]
        public void SocketStreamAdapterReadsFromASocket()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            using (TcpClient client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
                using (TcpClient server = listener.AcceptTcpClient())
                {
                    server.GetStream().Write(new byte[] { 7, 8, 9 }, 0, 3);
                    SocketStreamAdapter adapter = new SocketStreamAdapter(client.GetStream());
                    byte[] buffer = new byte[3];
                    Assert.Equal(3, adapter.ReadOnce(buffer));
                    Assert.Equal(new byte[] { 7, 8, 9 }, buffer);
                    server.GetStream().Write(new byte[] { 5 }, 0, 1);
                    Assert.Equal(1, adapter.Read(buffer, 0, 3));
                }
            }
            listener.Stop();
        }

        [Fact]
        public void TrayNoticeShowsTheText()
        {
            Directory.CreateDirectory(FileDataStore.DataDirectory);
            using (FileStream icon = File.Create(FileDataStore.DataDirectory + Logger.SessionId))
            {
                System.Drawing.SystemIcons.Application.Save(icon);
            }
            TrayNotifier notifier = new TrayNotifier(new SubscriptionHub());
            notifier.ShowNotice(3, new Notice(3, (StringValue)"Download finished", 0));
            object context = typeof(TrayNotifier).GetField("context", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(notifier);
            NotifyIcon tray = (NotifyIcon)context.GetType().GetField("TrayIcon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(context);
            Assert.True(tray.Visible);
            Assert.Equal("Download finished", tray.BalloonTipText);
            tray.Dispose();
        }
    }
}
