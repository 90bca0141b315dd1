using System.Globalization;

namespace y
{
    /// <summary>
    /// A number format: Format writes a number as text.
    /// </summary>
    public class oq
    {
        protected string Pattern = "0.##";

        public string Format(object number)
        {
            return System.Convert.ToDouble(number, CultureInfo.InvariantCulture).ToString(Pattern, CultureInfo.InvariantCulture);
        }
    }
}
