using System.Windows.Forms;

namespace y
{
    /// <summary>
    /// A dialog: a window shown over its owner's screen. Hide shows it, RefreshView closes it.
    /// Theme tells whether the user may cancel it; it starts true.
    /// </summary>
    public class ViewBase
    {
        public Form Window;
        public Context Owner;
        public BoolResult Theme;
        public int Depth;
        public Control Presenter;

        public ViewBase(Context owner)
        {
            Owner = owner;
            Theme = true;
        }

        public virtual void Hide()
        {
            Window.Show();
        }

        public void RefreshView()
        {
            Window.Close();
        }
    }
}
