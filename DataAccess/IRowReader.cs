namespace DataAccess
{
    /// <summary>
    /// A row source: p reads the current text, r tells whether a row is ready.
    /// </summary>
    public interface IRowReader
    {
        object p();

        bool r();
    }
}
