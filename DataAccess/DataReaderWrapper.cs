/*
 * Wraps a SQLite data reader kept in a nested holder, exposing row advancing, indexed value reads,
 * closing and status properties. Static generic helpers read a reader's field count or a command's
 * type, and convert or combine KeyValue instances through its operators.
 */
namespace DataAccess
{
    using System.Data;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.Security;

    public class DataReaderWrapper
    {
        /// <summary>
        /// The constructor stores the reader here, and every member dereferences it directly, so a
        /// null reader makes them throw.
        /// </summary>
        private QueryCommand.ReaderHolder holder = new QueryCommand.ReaderHolder();

        public DataReaderWrapper(SQLiteDataReader reader)
        {
            this.holder.Reader = reader;
        }

        internal void Reset()
        {
            // Once closed, IsOpen reports false.
            this.holder.Reader.Close();
        }

        /// <summary>
        /// Returns false when no rows remain, so call it before the first GetValue.
        /// </summary>
        internal bool Advance()
        {
            return this.holder.Reader.Read();
        }

        internal object GetValue(int index)
        {
            // Reads the column at a zero-based ordinal in the current row.
            return this.holder.Reader[index];
        }

        public int ColumnCount
        {
            get
            {
                return this.holder.Reader.FieldCount;
            }
        }

        public bool CanRead
        {
            get
            {
                // Tells whether the result has any rows, not whether a current row is positioned.
                return this.holder.Reader.HasRows;
            }
        }

        public bool IsOpen
        {
            get
            {
                return !this.holder.Reader.IsClosed;
            }
        }

        [SecuritySafeCritical]
        internal static int CountFields<TReader>(TReader reader, int key1, int key2) where TReader : DbDataReader
        {
            return reader.FieldCount;
        }

        [SecuritySafeCritical]
        internal static string ConvertToString<TValue>(TValue value, char key1, int key2) where TValue : KeyValue
        {
            // Relies on KeyValue's explicit conversion to string.
            return (string)(KeyValue)value;
        }

        [SecuritySafeCritical]
        internal static CommandType GetCommandType<TCommand>(TCommand command, short key1, int key2) where TCommand : DbCommand
        {
            return command.CommandType;
        }

        [SecuritySafeCritical]
        internal static KeyValue Combine<TRight, TLeft>(TLeft left, TRight right, short key1, int key2) where TRight : KeyValue where TLeft : KeyValue
        {
            // Uses KeyValue's addition operator.
            return (KeyValue)left + (KeyValue)right;
        }

        [SecuritySafeCritical]
        internal static string ExtractText<TRow>(TRow row, short key1, int key2) where TRow : IRowReader
        {
            object text = row.p();
            // A null result stays null, but any non-string result throws InvalidCastException.
            return (string)text;
        }

        [SecuritySafeCritical]
        internal static string ToStringValue<TValue>(TValue value, int key1, char key2)
        {
            // Concat with a single object gives an empty string for null, otherwise the value's
            // ToString result.
            return string.Concat((object)value);
        }
    }
}
