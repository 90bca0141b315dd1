namespace y
{
    public static class DataTables
    {
    }
}
