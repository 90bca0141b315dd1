namespace y
{
    public static class ry
    {
        /// <summary>
        /// True for null or empty text.
        /// </summary>
        public static bool r(string text)
        {
            return string.IsNullOrEmpty(text);
        }
    }
}
