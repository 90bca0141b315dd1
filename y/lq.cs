using System.Net;
using System.Text.RegularExpressions;

namespace y
{
    /// <summary>
    /// A message a dialog shows, made from text with simple markup: line breaks and paragraphs
    /// become new lines, other tags are dropped and entities are decoded.
    /// </summary>
    public class lq
    {
        public readonly string Text;

        public lq(string markup)
        {
            string text = markup ?? string.Empty;
            text = Regex.Replace(text, @"<\s*br\s*/?\s*>|<\s*/\s*p\s*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]*>", string.Empty);
            Text = WebUtility.HtmlDecode(text);
        }

        public static implicit operator StringValue(lq message)
        {
            return message == null ? null : new StringValue(message.Text);
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
