using System;
using System.Drawing;
using System.IO;
using y;

namespace g
{
    /// <summary>
    /// Reads images: from a file (v), a stream (m) or an image resource (r). Options (bw) can
    /// ask for the size only (c: only w and y, the width and height, are filled) or for a
    /// smaller copy (x: every x-th pixel on each side).
    /// </summary>
    public static class BindingFactory
    {
        public class bw
        {
            public bool c;
            public int w;
            public int x = 1;
            public int y;
        }

        public static object v(TextValue path, bw options)
        {
            using (Stream stream = File.OpenRead((string)path))
            {
                return Read(stream, options);
            }
        }

        public static object m(IContext stream, object padding, bw options)
        {
            try
            {
                return Read(stream.Stream, options);
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// The image of an image resource id, or null when its file is missing.
        /// </summary>
        public static object r(CommandTarget resources, int id)
        {
            string path = (string)resources.GetCaption(id);
            return File.Exists(path) ? v(path, null) : null;
        }

        private static object Read(Stream stream, bw options)
        {
            using (Image image = Image.FromStream(stream))
            {
                if (options != null)
                {
                    options.w = image.Width;
                    options.y = image.Height;
                    if (options.c)
                    {
                        return null;
                    }
                }
                int scale = options == null ? 1 : Math.Max(1, options.x);
                return new Binding(new Bitmap(image, Math.Max(1, image.Width / scale), Math.Max(1, image.Height / scale)));
            }
        }
    }
}
