using System.IO;

namespace g
{
    public static class @in
    {
        /// <summary>
        /// The image of a file, made smaller by halves while both sides stay at least the given
        /// size; null when the file is no image.
        /// </summary>
        public static object n(TextValue path, int size)
        {
            BindingFactory.bw bounds = new BindingFactory.bw();
            bounds.c = true;
            try
            {
                BindingFactory.v(path, bounds);
                int scale = 1;
                while (bounds.w / (scale * 2) >= size && bounds.y / (scale * 2) >= size)
                {
                    scale *= 2;
                }
                BindingFactory.bw options = new BindingFactory.bw();
                options.x = scale;
                return BindingFactory.v(path, options);
            }
            catch (System.ArgumentException)
            {
                return null;
            }
            catch (IOException)
            {
                return null;
            }
        }
    }
}
