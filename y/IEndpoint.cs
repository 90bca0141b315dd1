using System;
using System.Text.RegularExpressions;

namespace y
{
    /// <summary>
    /// A compiled text pattern (a regular expression); w(text) gives a matcher over a text.
    /// u is the flag for case-insensitive matching.
    /// </summary>
    public class IEndpoint
    {
        public static int u = Descriptor.DefaultWeight;

        private readonly TextValue pattern;
        private readonly int flags;

        private IEndpoint(TextValue pattern, int flags)
        {
            this.pattern = pattern;
            this.flags = flags;
        }

        /// <summary>
        /// Compiles a pattern with flags (u or 0); throws dl when it is not valid.
        /// </summary>
        public static IEndpoint d(string pattern, int flags)
        {
            try
            {
                new Regex(pattern);
            }
            catch (ArgumentException error)
            {
                throw new dl(error.Message, error);
            }
            return new IEndpoint(pattern, flags);
        }

        public RegexMatcher w(TextValue text)
        {
            return new RegexMatcher(text, pattern, flags == u ? Descriptor.DefaultWeight : 0);
        }
    }
}
