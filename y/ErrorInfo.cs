using System;
using System.Globalization;
using System.Text;

namespace y
{
    /// <summary>
    /// A date format with a pattern in the letters the program's patterns use (y year, M month,
    /// d day, H/h/k/K hours, m minutes, s seconds, S milliseconds, E day name, a am/pm, 'text'
    /// quoted): it formats moments (y) and reads them back (Parse, which throws ol).
    /// </summary>
    public class ErrorInfo
    {
        private readonly string format;

        public ErrorInfo(TextValue pattern)
        {
            format = Translate((string)pattern ?? string.Empty);
        }

        public TextValue y(Clock time)
        {
            return time.ToLocal().ToString(format, CultureInfo.InvariantCulture);
        }

        public Clock Parse(TextValue text)
        {
            DateTime value;
            if (!DateTime.TryParseExact((string)text, format, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.AssumeLocal, out value))
            {
                throw new ol("Unparseable date: " + (string)text);
            }
            return Clock.FromLocal(value);
        }

        /// <summary>
        /// The .NET custom format of a pattern: letters map to their .NET fields, everything
        /// else is kept literally.
        /// </summary>
        private static string Translate(string pattern)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                if (c == '\'')
                {
                    int end = pattern.IndexOf('\'', i + 1);
                    string literal = end < 0 ? pattern.Substring(i + 1) : pattern.Substring(i + 1, end - i - 1);
                    result.Append(literal.Length == 0 ? "\\'" : "'" + literal + "'");
                    i = end < 0 ? pattern.Length : end;
                    continue;
                }
                int run = 1;
                while (i + run < pattern.Length && pattern[i + run] == c)
                {
                    run++;
                }
                string field;
                switch (c)
                {
                    case 'y': field = run == 2 ? "yy" : "yyyy"; break;
                    case 'M': field = new string('M', Math.Min(run, 4)); break;
                    case 'd': field = run >= 2 ? "dd" : "%d"; break;
                    case 'H': case 'k': field = run >= 2 ? "HH" : "%H"; break;
                    case 'h': case 'K': field = run >= 2 ? "hh" : "%h"; break;
                    case 'm': field = run >= 2 ? "mm" : "%m"; break;
                    case 's': field = run >= 2 ? "ss" : "%s"; break;
                    case 'S': field = new string('f', Math.Min(run, 7)); break;
                    case 'E': field = run >= 4 ? "dddd" : "ddd"; break;
                    case 'a': field = "tt"; break;
                    default:
                        field = "'" + new string(c, run) + "'";
                        break;
                }
                result.Append(field);
                i += run - 1;
            }
            return result.ToString();
        }
    }
}
