namespace y
{
    public static partial class LookupTables
    {
    }
}
