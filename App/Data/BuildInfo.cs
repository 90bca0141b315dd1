namespace App.Data
{
    /// <summary>
    /// Build information of the program: its version text.
    /// </summary>
    public class BuildInfo
    {
        public StringValue Channel;
    }
}
