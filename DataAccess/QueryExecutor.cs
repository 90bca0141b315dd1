/*
 * Builds and runs parameterized SQL statements against a SQLite database through one shared
 * DatabaseConnection held in session. RunOverEntries and Accumulate walk a dictionary of column
 * names to values, appending a '?' placeholder and queuing the value as an argument for each
 * non-null entry, then assemble the full statement from fixed text pieces and run it. RunQuery,
 * Evaluate and Invoke run statement text built from their parameters or passed in directly. The
 * connection is closed at the end of construction, and Connect is the member here that opens it.
 * The static helpers act only when the XOR of two numeric arguments matches an expected value, or,
 * in TryRead and CompareTypes, use that XOR to choose the operation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using App.Data;

namespace DataAccess
{
    /// <summary>
    /// Abstraction of SQL database connection and query mechanism.
    /// </summary>
    public class QueryExecutor
    {
        /// <summary>
        /// Text form of the constructor argument, kept after the connection is created from it.
        /// </summary>
        private string databasePath;
        /// <summary>
        /// Public and shared by every command this class creates, so all statements run on the same
        /// connection.
        /// </summary>
        public DatabaseConnection session;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="filePath">the path to the location of the sqlite database</param>
        public QueryExecutor(KeyValue filePath)
        {
            // The path is converted to a string once, and that string is used to build the
            // connection.
            databasePath = DataReaderWrapper.ConvertToString<KeyValue>(filePath, 'z', 41);
            session = new DatabaseConnection(databasePath);
            // The connection is left closed after construction, so Connect has to be called before
            // it is open.
            session.Close();
        }

        /// <summary>
        /// Runs a query and returns a cursor over its rows.
        /// </summary>
        public RowCursor Invoke<T>(KeyValue commandText, KeyValue[] arguments)
        {
            // A fresh command is bound to the shared session on each call, so no command state
            // carries over between queries.
            QueryCommand command = new QueryCommand(session);
            command.CommandText = commandText;
            command.Bind(arguments);

            // The reader is created here and handed to the returned cursor without being closed.
            return new RowCursor(command.CreateReader());
        }

        /// <summary>
        /// Executes the statement built from the entries and returns the id of the last inserted row.
        /// </summary>
        public int Process(KeyValue tableName, KeyValue unused, QueryOptions entries)
        {
            // Passes all three arguments through unchanged, so the result is exactly what
            // RunOverEntries returns.
            int result = RunOverEntries(tableName, unused, entries);
            return result;
        }

        /// <summary>
        /// Executes the statement built from the entries and returns the id of the last inserted row.
        /// </summary>
        public int RunOverEntries(KeyValue tableName, KeyValue unused, QueryOptions entries)
        {
            // AppendKey joins a fixed prefix to the table name; its gate passes here because 164
            // XOR 208 is 116.
            object statement = AppendKey<string, KeyValue>(QueryCommand.LookupString(2, 1522639507, 4), tableName, 164, 208);
            System.IComparable<KeyValue> columns = QueryCommand.ConvertToText<string>(QueryCommand.LookupString(5, 1522639525, 2), '̅', 858);
            object values = QueryCommand.ConvertToText<string>(QueryCommand.LookupString(2, 1522639653, 15), 'Ο', 960);
            QueryCommand command = new QueryCommand(session);

            // track the first entry
            bool first = true;
            // For example, with entries {a: 5, b: null}, columns ends up as a, separator, b;
            // values ends up as '?', separator, the null text; and Arguments holds only 5.
            foreach (KeyValuePair<KeyValue, object> entry in ((DictionaryStore<KeyValue, object>)entries).AsEnumerable())
            {
                // comma-separate list
                if (!first)
                {
                    // A separator goes before every entry except the first, so neither list starts
                    // with one.
                    columns = ReaderState.ResolveValue<string, KeyValue>((KeyValue)(object)columns, QueryCommand.LookupString(0, 1522639546, 7), 960, 'ή');
                    values = ReaderState.ResolveValue<string, KeyValue>(values as KeyValue, QueryCommand.LookupString(7, 1522639549, 2), 954, 'ϔ');
                }

                columns = DataReaderWrapper.Combine<KeyValue, KeyValue>((object)columns as KeyValue, entry.Key, 706, 713);

                // Only non-null values get a placeholder, so the count of '?' marks always equals
                // the number of arguments added.
                if (entry.Value != null)
                {
                    values = QueryCommand.ConvertToText<string>(JoinPair<object, object>(DataReaderWrapper.ConvertToString<KeyValue>(values as KeyValue, '̙', 842), '?', 74, 78), 'Ư', 496);
                    // The argument is added in the same loop step as its '?', which keeps
                    // placeholders and values in matching positional order.
                    command.Arguments.Add(entry.Value);
                }
                else
                {
                    // A null value is written as fixed text into the statement and adds no
                    // argument.
                    values = ReaderState.ResolveValue<string, KeyValue>(values as KeyValue, QueryCommand.LookupString(0, 1522639543, 2), 428, 'ǂ');
                }

                first = false;
            }

            // Closing text is appended to both lists only after the loop, so an empty dictionary
            // still yields the prefix and closing parts with nothing between them.
            columns = ReaderState.ResolveValue<string, KeyValue>((KeyValue)(object)columns, QueryCommand.LookupString(3, 1522639437, 8), 442, 'ǔ');
            values = (values as KeyValue) + QueryCommand.LookupString(7, 1522639433, 11);
            statement = (statement as KeyValue) + (KeyValue)(object)columns;
            statement = (KeyValue)statement + (KeyValue)values;
            statement = (KeyValue)statement + QueryCommand.LookupString(0, 1522639642, 4);

            command.CommandText = statement as KeyValue;
            command.Execute();
            // The id comes from the session after Execute, so it reflects whatever row that
            // statement last inserted on this connection.
            return (int)session.GetLastInsertRowId();
        }

        /// <summary>
        /// Executes the statement built from the table name and the column name.
        /// </summary>
        public int RunQuery(KeyValue tableName, KeyValue columnName, KeyValue[] arguments)
        {
            // The statement is built as prefix plus tableName, fixed text, columnName and more
            // fixed text; the AppendKey gate passes because 980 XOR 928 is 116.
            object statement = ReaderState.ResolveValue<string, KeyValue>(DataReaderWrapper.Combine<KeyValue, KeyValue>(ReaderState.ResolveValue<string, KeyValue>(AppendKey<string, KeyValue>(QueryCommand.LookupString(7, 1522639439, 2), tableName, 980, 928), QueryCommand.LookupString(7, 1522639452, 3), 950, 'Ϙ'), columnName, 183, 188), QueryCommand.LookupString(6, 1522639447, 2), 543, 'ɱ');

            // execute statement, and return records affected
            QueryCommand command = new QueryCommand(session) { CommandText = (KeyValue)statement };
            // Only the caller's arguments are bound here, since this statement gets no
            // placeholders from a dictionary.
            command.Bind(arguments);
            int result = command.Execute();
            return result;
        }

        /// <summary>
        /// Executes the statement built from the table name, the conditions and the optional suffix.
        /// </summary>
        public int Accumulate(KeyValue tableName, QueryOptions conditions, KeyValue suffix, KeyValue[] arguments)
        {
            // Built before the loop; the AppendKey gate passes because 338 XOR 294 is 116.
            System.IComparable<KeyValue> statement = AppendKey<string, KeyValue>(QueryCommand.LookupString(1, 1522639466, 5), tableName, 338, 294);
            object clause = QueryCommand.ConvertToText<string>(QueryCommand.LookupString(6, 1522639463, 6), 'ǝ', 386);
            // The tail is built even when suffix is null, but it is appended only after the null
            // check further down.
            object tail = AppendKey<string, KeyValue>(QueryCommand.LookupString(1, 1522639450, 7), suffix, 562, 582);
            QueryCommand command = new QueryCommand(session);

            // track the first entry
            bool first = true;
            // Each condition adds its key and fixed text to the clause, then either a '?' with a
            // queued argument or fixed text for a null value.
            foreach (KeyValuePair<KeyValue, object> entry in ((DictionaryStore<KeyValue, object>)conditions).AsEnumerable())
            {
                if (!first)
                {
                    clause = ReaderState.ResolveValue<string, KeyValue>((KeyValue)clause, QueryCommand.LookupString(5, 1522639551, 6), 516, 'ɪ');
                }

                // The key is joined to its fixed text first, and that combined text is then
                // appended to the clause.
                clause = DataReaderWrapper.Combine<KeyValue, KeyValue>((KeyValue)clause, ReaderState.ResolveValue<string, KeyValue>(entry.Key, QueryCommand.LookupString(8, 1522639473, 4), 202, '¤'), 60, 55);

                // JoinPair appends the '?' here because 35 XOR 39 is 4, the value its gate needs.
                if (entry.Value != null)
                {
                    clause = QueryCommand.ConvertToText<string>(JoinPair<object, object>(DataReaderWrapper.ConvertToString<KeyValue>(clause as KeyValue, '̑', 834), '?', 35, 39), 'ɟ', 512);
                    command.Arguments.Add(entry.Value);
                }
                else
                {
                    // A null value adds fixed text to the clause and queues no argument.
                    clause = ReaderState.ResolveValue<string, KeyValue>((KeyValue)clause, QueryCommand.LookupString(7, 1522639536, 0), 714, 'ʤ');
                }

                first = false;
            }

            statement = (KeyValue)(object)statement + (clause as KeyValue);
            // With a null suffix the statement skips the tail and goes straight to its closing
            // text.
            if ((object)suffix != null)
            {
                statement = ((object)statement as KeyValue) + (tail as KeyValue);
            }
            // Bind runs after the loop has already added the condition values to
            // command.Arguments.
            command.Bind(arguments);
            // The closing text always goes last, after the optional tail.
            statement = ((object)statement as KeyValue) + QueryCommand.LookupString(6, 1522639644, 8);

            // execute statement, and return records affected
            command.CommandText = (object)statement as KeyValue;
            return command.Execute();
        }

        /// <summary>
        /// Opens the database connection.
        /// </summary>
        public void Connect()
        {
            // Opens the connection that the constructor closed; the query methods do not call this
            // themselves.
            session.Open();
        }

        /// <summary>
        /// Executes the given statement and returns the records affected.
        /// </summary>
        public int Evaluate(KeyValue statement)
        {
            // Runs the text exactly as given, with no arguments bound.
            return new QueryCommand(session) { CommandText = statement }.Execute();
        }

        [System.Security.SecuritySafeCritical]
        internal static bool TryRead<T0>(T0 reader, short code, char mask) where T0 : DbDataReader
        {
            // The selector is (mask XOR code) minus 127: 127 returns HasRows, 128 returns
            // IsClosed, 129 advances with Read, and any other value returns false.
            switch ((mask ^ code) - 127)
            {
                case 0:
                    return reader.HasRows;
                case 1:
                    return reader.IsClosed;
                case 2:
                    return reader.Read();
                default:
                    return false;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void CloseReader<T0>(T0 reader, short code, int mask) where T0 : DbDataReader
        {
            // The reader is closed only when mask XOR code equals 73; otherwise the call does
            // nothing.
            if ((mask ^ code) == 73)
            {
                reader.Close();
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static object GetColumnValue<T0>(T0 reader, int index, short code, short mask) where T0 : DbDataReader
        {
            // Returns the column value for index when the XOR equals 103, otherwise null.
            if ((mask ^ code) == 103)
            {
                return reader.GetValue(index);
            }
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static string JoinStrings<T0, T1>(T1 first, T0 second, short code, short mask) where T0 : class where T1 : class
        {
            // Both arguments are cast to string and concatenated; a failed gate returns null.
            if ((mask ^ code) == 84)
            {
                return string.Concat((string)(object)first, (string)(object)second);
            }
            return null;
        }

        /// <summary>
        /// Joins a string prefix to a KeyValue; callers in this class pass pairs whose XOR is 116,
        /// and any other pair returns null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static KeyValue AppendKey<T0, T1>(T0 prefix, T1 key, short code, int mask) where T0 : class where T1 : KeyValue
        {
            if ((mask ^ code) != 116)
            {
                return null;
            }
            System.IComparable<KeyValue> result = (string)(object)prefix + (KeyValue)key;
            return (KeyValue)(object)result;
        }

        [System.Security.SecuritySafeCritical]
        internal static KeyValue ResolveBinding<T0, T1, T2>(T1 target, T0 name, T2 value, int code, short mask) where T0 : class where T1 : KeyValue where T2 : class
        {
            // The order here is code XOR mask, but XOR is symmetric, so it is the same test as in
            // the other helpers.
            if ((code ^ mask) != 27)
            {
                return null;
            }
            // Delegates to SubstituteFirst on target, passing name and value as strings.
            System.IComparable<KeyValue> result = target.SubstituteFirst((string)(object)name, (string)(object)value);
            return (object)result as KeyValue;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetCommandType<T0>(T0 command, CommandType commandType, short code, short mask) where T0 : DbCommand
        {
            // The command type is set only when the XOR equals 33; otherwise the command is left
            // unchanged.
            if ((mask ^ code) == 33)
            {
                command.CommandType = commandType;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static string JoinLines(string[] lines, char code, int mask)
        {
            // Concatenates every line with no separator when the XOR equals 13, otherwise returns
            // null.
            if ((mask ^ code) == 13)
            {
                return string.Concat(lines);
            }
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static string JoinPair<T0, T1>(T1 first, T0 second, int code, short mask)
        {
            // Both values are concatenated as objects, so a non-string such as the char '?' is
            // appended in its string form.
            if ((mask ^ code) == 4)
            {
                return string.Concat((object)first, (object)second);
            }
            return null;
        }

        /// <summary>
        /// SQLite connection and row helpers.
        /// </summary>
        public class SqliteHelpers
        {
            /// <summary>
            /// SQLiteConnection Wrappers
            /// </summary>
            [System.Security.SecuritySafeCritical]
            internal static long GetLastInsertId<T0>(T0 connection, short code, int mask) where T0 : class
            {
                // The connection must be a SQLiteConnection for this cast to succeed; when the XOR
                // is not 66, the method returns 8 instead.
                if ((mask ^ code) == 66)
                {
                    return ((SQLiteConnection)(object)connection).LastInsertRowId;
                }
                return 8L;
            }

            [System.Security.SecuritySafeCritical]
            internal static bool HasEntry<T0, T1>(T1 entry, T0 key, short code, short mask) where T0 : class where T1 : KeyValue
            {
                // Returns the result of entry.MatchesPattern for the key when the XOR is 102,
                // otherwise false.
                if ((code ^ mask) == 102)
                {
                    return entry.MatchesPattern((string)(object)key);
                }
                return false;
            }

            [System.Security.SecuritySafeCritical]
            internal static bool IsReady<T0>(T0 reader, int code, short mask) where T0 : IRowReader
            {
                // Returns the result of reader.r() only when the XOR equals 100.
                if ((mask ^ code) == 100)
                {
                    return reader.r();
                }
                return false;
            }

            [System.Security.SecuritySafeCritical]
            internal static void Attach<T0, T1>(T1 target, T0 source, int code, short mask) where T0 : KeyValue where T1 : KeyValue
            {
                // Passes target and source to ValueBinder.d only when the XOR equals 31.
                if ((mask ^ code) == 31)
                {
                    ValueBinder.d((KeyValue)target, (KeyValue)source);
                }
            }

            [System.Security.SecuritySafeCritical]
            internal static bool CompareTypes<T0, T1>(T1 left, T0 right, int code, char mask) where T0 : Type where T1 : Type
            {
                // A selector of 33 tests the two types for inequality and 34 tests them for
                // equality; any other value returns false.
                switch ((mask ^ code) - 33)
                {
                    case 0:
                        return (Type)left != (Type)right;
                    case 1:
                        return (Type)left == (Type)right;
                    default:
                        return false;
                }
            }
        }
    }
}
