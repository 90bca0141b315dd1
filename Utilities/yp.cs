namespace Utilities
{
    /// <summary>
    /// The system's display settings, reached as yp.ac.aw: t is the orientation of the main
    /// screen now (the codes of Clock2), the value ResourceLoader2 starts from.
    /// </summary>
    internal static class yp
    {
        internal static class ac
        {
            internal static class aw
            {
                internal static int t
                {
                    get
                    {
                        SizeProvider screen = new SizeProvider(System.Windows.Forms.Screen.PrimaryScreen);
                        if (screen.s() == screen.p())
                        {
                            return Clock2.j();
                        }
                        return screen.s() < screen.p() ? Clock2.b() : Clock2.e();
                    }
                }
            }
        }
    }
}
