namespace y
{
    /// <summary>
    /// A fixed text the program keeps, such as a label or a key.
    /// </summary>
    public class Callback
    {
        public readonly TextValue Text;

        public Callback(TextValue text)
        {
            Text = text;
        }

        public static implicit operator Callback(TextValue text)
        {
            return text == null ? null : new Callback(text);
        }

        public static implicit operator TextValue(Callback callback)
        {
            return callback == null ? null : callback.Text;
        }

        public override string ToString()
        {
            return (string)Text;
        }
    }
}
