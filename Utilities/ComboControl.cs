using System.Windows.Forms;
using y;

namespace Utilities
{
    /// <summary>
    /// A drop-down list of fixed choices.
    /// </summary>
    public class ComboControl : ComboBox
    {
        public readonly Context Context;

        public ComboControl(Context context)
        {
            Context = context;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }
    }
}
