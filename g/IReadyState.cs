using y;

namespace g
{
    /// <summary>
    /// A choice of a single-choice dialog (a radio button): c is the dialog it belongs to,
    /// qu() tells whether it is chosen, its TabIndex is its position.
    /// </summary>
    public class IReadyState : ThemedRadioButton
    {
        public object c;

        public IReadyState(Component2 dialog, int position, ColumnKey text) : base(null, new y.Binding((string)text))
        {
            c = dialog;
            TabIndex = position;
            AutoSize = true;
        }

        public bool qu()
        {
            return Checked;
        }
    }
}
