namespace y
{
    public static class dm
    {
        /// <summary>
        /// The input type of plain text: a text box with it can be edited.
        /// </summary>
        public static int w = 1;
    }
}
