namespace y
{
    /// <summary>
    /// The program's start.
    /// </summary>
    internal static class Program
    {
        [System.STAThread]
        private static void Main()
        {
        }
    }
}
