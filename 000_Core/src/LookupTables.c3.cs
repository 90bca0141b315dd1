namespace y
{
    public static partial class LookupTables
    {
        // control-flow table: values still to be worked out
        internal static char[] Table = new char[190];
    }
}
