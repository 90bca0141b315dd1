namespace y
{
    /// <summary>
    /// Values of the running system: the orientation codes of the screen.
    /// </summary>
    public static class AppResources
    {
        public static class Config
        {
            public static class Orientation
            {
                public static int Portrait = 1;
                public static int Landscape = 2;
            }
        }
    }
}
