using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using App.Data;
using Utilities;
using Xunit;
using TextValue = App.Data.StringValue;

namespace App.Tests
{
    /// <summary>
    /// Formatting (DataFormatter), drawing (CanvasDrawer on an IRouter's bitmap), icons
    /// (ResourceLoader2) and the download list (ILEmitter).
    /// </summary>
    public class FormattingTests
    {
        [Fact]
        public void SizesTakeTheirUnitAboveEachStep()
        {
            Assert.StartsWith("1024", (string)DataFormatter.FormatSize(1024));
            Assert.False(((string)DataFormatter.FormatSize(1536)).StartsWith("1536"));
            Assert.NotEqual((string)DataFormatter.FormatSize(3L << 20), (string)DataFormatter.FormatSize(3L << 30));
        }

        [Fact]
        public void ClockStringsWrapMinutesPadInFrontAndKeepTheFactor()
        {
            string one = DataFormatter.FormatClock(3723000), two = DataFormatter.FormatClock(7323000);
            Assert.Equal(one.Length, two.Length);
            Assert.Single(one.Where((c, i) => c != two[i]));
            Assert.EndsWith("3", one);
            Assert.DoesNotContain("-", (string)DataFormatter.FormatMinutesSeconds(3000000000L));
            Assert.Equal((string)DataFormatter.FormatDuration(1500, 1d), (string)DataFormatter.FormatDuration(1000, 1.5));
        }

        [Fact]
        public void IntegersBytesAndHexDumps()
        {
            byte[] bytes = DataFormatter.EncodeBigEndian(0x12345678, 8);
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0x12, 0x34, 0x56, 0x78 }, bytes);
            Assert.Equal(0x12345678L, DataFormatter.ReadInt64(bytes, 8));
            int[] consumed = new int[1];
            Assert.Equal(150L, DataFormatter.ReadVarInt(new byte[] { 0x81, 0x16, 0x7F }, 0, consumed));
            Assert.Equal(2, consumed[0]);
            Assert.Contains("ab", (string)DataFormatter.BuildValue(new byte[] { 0xab }, 1));
            Assert.Equal(new byte[] { 1, 9, 2, 3 }, DataFormatter.ConcatBytes(new byte[] { 1, 2, 3 }, 1, new byte[] { 9 }));
            Assert.Equal(new byte[] { 1, 2, 7 }, DataFormatter.TailBytes(new byte[] { 1, 2, 3 }, 2, new byte[] { 7, 8 }));
        }

        [Fact]
        public void ShapesAndTextLandOnTheBitmap()
        {
            using (Bitmap image = new Bitmap(60, 60))
            {
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    graphics.Clear(Color.White);
                }
                CanvasDrawer drawer = new CanvasDrawer(new IRouter(image), 20);
                drawer.DrawRect(2, 2, 10, 10);
                drawer.DrawGlyph(20, 2, 10, 10, 2f, 2f);
                drawer.FillImage(40, 2, 16, 16, 0, 360);
                drawer.DrawArc(2, 20, 12, 20, 12, 30, 2, 30, 0f, 0f);
                drawer.DrawNode("W", 20, 58, 20);
                Func<int, int, bool> dark = (x, y) => image.GetPixel(x, y).R < 128;
                Assert.True(dark(7, 7) && dark(25, 7) && dark(48, 10) && dark(7, 25));
                Assert.Contains(Enumerable.Range(20, 20).SelectMany(x => Enumerable.Range(40, 18).Select(y => dark(x, y))), d => d);
                Assert.False(dark(35, 30));
            }
        }

        private static string Png(string name, int width, int height)
        {
            string path = Path.Combine(Path.GetTempPath(), "fmt-" + Guid.NewGuid().ToString("N") + "-" + name);
            using (Bitmap image = new Bitmap(width, height))
            {
                image.Save(path, ImageFormat.Png);
            }
            return path;
        }

        [Fact]
        public void IconsDownloadOnlyOn200()
        {
            using (TestServer server = new TestServer(File.ReadAllBytes(Png("a.png", 200, 100))))
            {
                ResourceLoader2 loader = new ResourceLoader2(new y.Context(), 0);
                Assert.NotNull(loader.Download(server.Root + "file.png"));
                Assert.Null(loader.Download(server.Root + "b.png"));
            }
        }

        [Fact]
        public void TheWorkerAnswersACallbackWithItsLatestKeyThenFromMemory()
        {
            string wide = Png("wide.png", 300, 100), tall = Png("tall.png", 100, 300);
            // Answers are posted to the main window's thread, as in the program.
            MainWindowTests.Main();
            g.IRequestHandler view = new g.IRequestHandler { Key = wide };
            ResourceLoader2 loader = new ResourceLoader2(new y.Context(), 0);
            loader.isStrict = true;
            loader.Request(wide, view, true);
            view.Key = tall;
            loader.Request(tall, view, true);
            for (int i = 0; i < 200 && view.Image == null; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(view.Image.Height > view.Image.Width);
            g.IRequestHandler again = new g.IRequestHandler { Key = tall };
            loader.Request(tall, again, true);
            Assert.Same(view.Image, again.Image);
            Assert.Equal(125, ResourceLoader2.DecodeSampled(new y.Context2(Png("big.png", 1000, 600)), 70).Bitmap.Width);
        }
    }
}
