namespace App.Data
{
    public partial class ConnectionSettings
    {
        // control-flow table: values still to be worked out
        internal static byte[] buffer = new byte[380];
    }
}
