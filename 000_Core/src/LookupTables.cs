namespace y
{
    public static class LookupTables
    {
    }
}
