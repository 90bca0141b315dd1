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
    }
}
