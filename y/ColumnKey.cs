namespace y
{
    /// <summary>
    /// A text a control shows (a label, a menu title, a list entry).
    /// </summary>
    public class ColumnKey
    {
        private readonly string text;

        public ColumnKey(string text)
        {
            this.text = text;
        }

        public static explicit operator ColumnKey(string text)
        {
            return text == null ? null : new ColumnKey(text);
        }

        public static explicit operator ColumnKey(TextValue text)
        {
            return text == null ? null : new ColumnKey((string)text);
        }

        public static explicit operator string(ColumnKey key)
        {
            return key == null ? null : key.text;
        }

        public override string ToString()
        {
            return text;
        }
    }
}
