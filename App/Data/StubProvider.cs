namespace App.Data
{
    /// <summary>
    /// Flags for reading build information.
    /// </summary>
    public class StubProvider
    {
        public static int FirstState = 0;
    }
}
