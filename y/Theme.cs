namespace y
{
    /// <summary>
    /// A screen's theme. The program has no theme files, so an attribute resolves to the style
    /// of the same id.
    /// </summary>
    public class Theme
    {
        public bool a(int attribute, lo value, bool resolveReferences)
        {
            value.r = attribute;
            return true;
        }
    }
}
