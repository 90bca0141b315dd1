namespace y
{
    /// <summary>
    /// A title: the text that a control or an option shows.
    /// </summary>
    public class Binding
    {
        private readonly string text;

        public Binding(string text)
        {
            this.text = text;
        }

        public static explicit operator string(Binding binding)
        {
            return binding == null ? null : binding.text;
        }
    }
}
