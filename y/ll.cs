namespace y
{
    public static class ll
    {
        /// <summary>
        /// The colour of plain text (black, as an ARGB value).
        /// </summary>
        public static int w()
        {
            return System.Drawing.Color.Black.ToArgb();
        }

        /// <summary>
        /// The colour of text on a dark ground (white, as an ARGB value).
        /// </summary>
        public static int GetAlternateColor()
        {
            return System.Drawing.Color.White.ToArgb();
        }
    }
}
