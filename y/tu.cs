namespace y
{
    /// <summary>
    /// Ids the platform gives: attributes a theme resolves (ah.an) and sizes (ah.af).
    /// </summary>
    public static class tu
    {
        public static class ah
        {
            public static class an
            {
                /// <summary>
                /// The attribute naming the style of an alert dialog.
                /// </summary>
                public static int r = 0x01010309;
            }

            public static class af
            {
                /// <summary>
                /// The side, in pixels, of a list icon when a loader is given none.
                /// </summary>
                public static int t = 48;
            }
        }
    }
}
