namespace y
{
    /// <summary>
    /// An address (a URI) as the program passes it: in commands, to the HTTP client.
    /// </summary>
    public class ColumnValue
    {
        private readonly string text;

        public ColumnValue(string text)
        {
            this.text = text;
        }

        public static implicit operator System.Uri(ColumnValue value)
        {
            return value == null ? null : new System.Uri(value.text, System.UriKind.RelativeOrAbsolute);
        }

        public static implicit operator ColumnValue(System.Uri uri)
        {
            return uri == null ? null : new ColumnValue(uri.OriginalString);
        }

        public override string ToString()
        {
            return text;
        }
    }
}
