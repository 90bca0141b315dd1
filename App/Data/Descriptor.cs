namespace App.Data
{
    /// <summary>
    /// Match types of RegexMatcher: DefaultWeight ignores case.
    /// </summary>
    public class Descriptor
    {
        public static int DefaultWeight = 2;
    }
}
