namespace g
{
    /// <summary>
    /// Colours of the platform as ARGB values: Default none, i transparent, k white, g black,
    /// b light grey.
    /// </summary>
    public static class NotificationIds
    {
        public static int Default = 0;
        public static int i = 0;
        public static int k = -1;
        public static int g = -16777216;
        public static int b = -3355444;
    }
}
