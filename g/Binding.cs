using App.Controls;

namespace g
{
    /// <summary>
    /// An image the program shows (an icon, a picture), as App.Controls' BitmapWrapper holds one.
    /// </summary>
    public class Binding : BitmapWrapper
    {
        public Binding(System.Drawing.Bitmap bitmap) : base(bitmap)
        {
        }

        /// <summary>
        /// The plain wrapper of the same picture, for the list views that take only that.
        /// </summary>
        public BitmapWrapper Plain()
        {
            return new BitmapWrapper(Bitmap);
        }
    }
}
