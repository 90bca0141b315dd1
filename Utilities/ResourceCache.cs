namespace Utilities
{
    using System;
    using System.IO;
    using global::y;

    /// <summary>
    /// What the program knows about a downloaded file from its path: its name, whether it is
    /// there, and whether it is a picture (l), a video (fs) or a sound (z), which the program shows itself;
    /// q opens any other file outside;
    /// ha gives the file name, hk its extension, n shows a short message; hg and ReportLoadError
    /// read and write a picture of the thumbnail cache. The kind
    /// comes from the file name's MIME type. y opens a folder, w copies a path, f reads base64,
    /// k fetches a page's text, u names the program, o sends a text, ReleaseSession closes the screen.
    /// </summary>
    internal static partial class ResourceCache
    {
        /// <summary>The name of the file a path names.</summary>
        internal static IComparable<TextValue> hc(TextValue path)
        {
            return (TextValue)Path.GetFileName((string)path);
        }

        /// <summary>The file name of a path, as the path box gives it.</summary>
        internal static TextValue ha(TextValue path)
        {
            return (object)path == null ? null : (TextValue)Path.GetFileName((string)path);
        }

        /// <summary>
        /// The type of a file by its name: the extension in lower case without the dot (empty
        /// when there is none). The list picks the row's icon by it.
        /// </summary>
        internal static TextValue hk(TextValue name)
        {
            return (TextValue)Path.GetExtension((string)name).TrimStart('.').ToLowerInvariant();
        }

        /// <summary>Shows a short message over the window of the context.</summary>
        internal static void n(object context, TextValue text)
        {
            iy.MakeText((Context)context, text, iy.q).yx();
        }

        /// <summary>
        /// The picture of a file of the thumbnail cache, as it was stored (at full size); null
        /// when the file is no picture.
        /// </summary>
        internal static g.Binding hg(Context2 file)
        {
            return (g.Binding)g.@in.n(file.p(), int.MaxValue);
        }

        /// <summary>
        /// Stores a freshly decoded picture as the file of the thumbnail cache, so that a later
        /// load takes it from there.
        /// </summary>
        internal static void ReportLoadError(g.Binding picture, Context2 file)
        {
            picture.AddToCache(file.Path);
        }

        /// <summary>True when the file is a picture. The host is not needed to tell.</summary>
        internal static Flag l(object host, TextValue path)
        {
            return HasKind(path, "image/");
        }

        /// <summary>True when the file is a video. The host is not needed to tell.</summary>
        internal static Flag fs(object host, TextValue path)
        {
            return HasKind(path, "video/");
        }

        /// <summary>True when the file is a sound. The host is not needed to tell.</summary>
        internal static Flag z(object host, TextValue path)
        {
            return HasKind(path, "audio/");
        }

        /// <summary>
        /// Opens a file that the program does not show itself with the program the system has
        /// for it.
        /// </summary>
        internal static void q(object host, object file)
        {
            if (file == null)
            {
                return;
            }
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(file.ToString()) { UseShellExecute = true });
        }

        /// <summary>True when a file or folder is at the path.</summary>
        internal static Flag Exists(TextValue path)
        {
            return new Context2((string)path).r();
        }

        internal static Flag Exists(object host, TextValue path)
        {
            return Exists(path);
        }

        /// <summary>True when a file (not a folder) is at the path.</summary>
        internal static bool IsFile(object host, TextValue path)
        {
            return (object)path != null && File.Exists((string)path);
        }


        /// <summary>Opens a folder in the system's file browser.</summary>
        internal static void y(object host, TextValue folder)
        {
            q(host, (string)folder);
        }

        /// <summary>Puts a path on the clipboard and says so over the window.</summary>
        internal static void w(object host, TextValue path)
        {
            System.Windows.Forms.Clipboard.SetText((string)path);
            n(host, path);
        }

        /// <summary>The bytes that a base64 text holds.</summary>
        internal static byte[] f(string text)
        {
            return Convert.FromBase64String(text);
        }

        /// <summary>The text of the page at an address, or null when it cannot be fetched.</summary>
        internal static IComparable k(object context, TextValue url)
        {
            try
            {
                using (System.Net.WebClient client = new System.Net.WebClient())
                {
                    return client.DownloadString((string)url);
                }
            }
            catch (System.Net.WebException)
            {
                return null;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>The program's name, as its register knows it (IRequest).</summary>
        internal static TextValue u(Context context)
        {
            return new ValueSource(context.GetType()).GetName();
        }

        /// <summary>Sends a text to another program, with a title for the choice of where to.</summary>
        internal static void o(g.HostContext context, TextValue text, TextValue title)
        {
            Command send = new Command(Command.v);
            send.w.o(Command.m, text);
            send.w.o(Command.t, title);
            context.ts(send);
        }

        /// <summary>Ends the screen: its window closes.</summary>
        internal static void ReleaseSession(g.HostContext context)
        {
            context.Finish();
        }
        private static bool HasKind(TextValue path, string prefix)
        {
            if ((object)path == null)
            {
                return false;
            }
            string name = Path.GetFileName((string)path);
            return name.Length > 0 && System.Web.MimeMapping.GetMimeMapping(name).StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
        }
    }
}
