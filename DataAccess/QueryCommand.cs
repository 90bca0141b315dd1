namespace DataAccess
{
    using System.Data.SQLite;

    /// <summary>
    /// One SQL statement on a DatabaseConnection.
    /// </summary>
    public class QueryCommand
    {
        private DatabaseConnection connection;

        public KeyValue CommandText;

        /// <summary>
        /// The values of the statement's '?' parameters, in order.
        /// </summary>
        public System.Collections.Generic.List<object> Arguments = new System.Collections.Generic.List<object>();

        /// <summary>
        /// Adds the given values, if any, to the arguments.
        /// </summary>
        public void Bind(KeyValue[] values)
        {
            if (values != null)
            {
                Arguments.AddRange(values);
            }
        }

        public QueryCommand(DatabaseConnection connection)
        {
            this.connection = connection;
        }

        private SQLiteCommand CreateCommand()
        {
            SQLiteCommand command = connection.Connection.CreateCommand();
            command.CommandText = (string)CommandText;
            foreach (object argument in Arguments)
            {
                command.Parameters.Add(new SQLiteParameter { Value = argument is KeyValue ? argument.ToString() : argument });
            }
            return command;
        }

        /// <summary>
        /// Runs the statement and returns the number of rows it changed.
        /// </summary>
        public int Execute()
        {
            using (SQLiteCommand command = CreateCommand())
            {
                return command.ExecuteNonQuery();
            }
        }

        public SQLiteDataReader CreateReader()
        {
            return CreateCommand().ExecuteReader();
        }

        /// <summary>
        /// Stand-in for a hidden-string decoder: it decodes nothing. It returns a token made from
        /// the two numbers that select the entry (code XOR shift), so one entry gives one token.
        /// </summary>
        internal static string LookupString(int salt, int code, int shift)
        {
            return "_" + (code ^ shift);
        }

        [System.Security.SecuritySafeCritical]
        internal static KeyValue ConvertToText<T0>(T0 text, int key1, int key2) where T0 : class
        {
            return (KeyValue)(string)(object)text;
        }

        internal sealed class ReaderHolder
        {
            internal SQLiteDataReader Reader;
        }
    }
}
