using y;

namespace Utilities
{
    /// <summary>
    /// A button of a layout that shows a picture (settings, browse).
    /// </summary>
    public class ButtonControl : ActionButton
    {
        public ButtonControl(Context context) : base(context)
        {
        }
    }
}
