namespace y
{
    public static class dm
    {
        /// <summary>
        /// The input type none: a text box given it cannot be edited.
        /// </summary>
        public static int w = 0;
    }
}
