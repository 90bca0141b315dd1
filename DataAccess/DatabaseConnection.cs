namespace DataAccess
{
    using System.Data.SQLite;

    /// <summary>
    /// A connection to one SQLite database file.
    /// </summary>
    public class DatabaseConnection
    {
        internal SQLiteConnection Connection;

        public DatabaseConnection(string path)
        {
            Connection = new SQLiteConnection("Data Source=" + path);
        }

        public void Open()
        {
            Connection.Open();
        }

        public void Close()
        {
            Connection.Close();
        }

        public long GetLastInsertRowId()
        {
            return QueryExecutor.SqliteHelpers.GetLastInsertId<SQLiteConnection>(Connection, 0, 66);
        }
    }
}
