using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using y;

namespace g
{
    /// <summary>
    /// A page view that shows documents as text: qf shows a document given as data (markup is
    /// reduced to its text, see lq), qy the document at an address (a local file's text, or
    /// the text the address answers with), qg sets the background colour (ARGB).
    /// </summary>
    public class IMessageSink2 : TextBox
    {
        public readonly Context Context;

        public IMessageSink2(Context context)
        {
            Context = context;
            Multiline = true;
            ReadOnly = true;
            WordWrap = true;
            ScrollBars = ScrollBars.Vertical;
            Size = new Size(480, 320);
        }

        public void qf(TextValue data, string mimeType, string encoding)
        {
            Show(data == null ? string.Empty : (string)data, mimeType);
        }

        public void qy(string address)
        {
            string text;
            if (File.Exists(address))
            {
                text = File.ReadAllText(address);
            }
            else
            {
                using (WebClient client = new WebClient())
                {
                    text = client.DownloadString(address);
                }
            }
            Show(text, address.EndsWith(".txt") ? "text/plain" : "text/html");
        }

        /// <summary>
        /// Sets the background; a transparent one (which a text box can't have) shows the
        /// dialog's colour.
        /// </summary>
        public void qg(int color)
        {
            BackColor = Color.FromArgb(color).A == 0 ? SystemColors.Control : Color.FromArgb(color);
        }

        private void Show(string document, string mimeType)
        {
            string text = mimeType != null && mimeType.StartsWith("text/plain") ? document : new lq(document).Text;
            Text = text.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }
    }
}
