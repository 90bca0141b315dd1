namespace y
{
    /// <summary>
    /// Values of the running system: the orientation codes of the screen; ShowInfo shows the
    /// program's name and version.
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

        public static void ShowInfo()
        {
            System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Application.ProductName + " " + System.Windows.Forms.Application.ProductVersion, System.Windows.Forms.Application.ProductName);
        }
    }
}
