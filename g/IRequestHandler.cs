using System.Windows.Forms;
using y;

namespace g
{
    /// <summary>
    /// A picture that a loader fills: rk sets its image, rn() is the key it waits for.
    /// </summary>
    public class IRequestHandler : PictureBox
    {
        public TextValue Key;

        public IRequestHandler()
        {
            SizeMode = PictureBoxSizeMode.Zoom;
        }

        public void rk(Binding image)
        {
            Image = image == null ? null : image.Bitmap;
        }

        public TextValue rn()
        {
            return Key;
        }
    }
}
