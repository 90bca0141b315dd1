namespace Utilities
{
    using System;
    using System.IO;
    using global::y;

    /// <summary>
    /// What the program knows about a downloaded file from its path: its name, whether it is
    /// there, and whether it is a picture (l) or a video (fs), which get a preview. The kind
    /// comes from the file name's MIME type. The other calls that files make on ResourceCache
    /// are not written yet.
    /// </summary>
    internal static partial class ResourceCache
    {
        /// <summary>The name of the file a path names.</summary>
        internal static IComparable<TextValue> hc(TextValue path)
        {
            return (TextValue)Path.GetFileName((string)path);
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
