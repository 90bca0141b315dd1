using System;
using System.IO;
using App.Data;
using DataAccess;
using Xunit;

namespace App.Tests
{
    public class DataAccessTests
    {
        [Fact]
        public void QueryReadsRowsAndEvaluateRunsStatements()
        {
            string file = Path.Combine(Path.GetTempPath(), "db-" + Guid.NewGuid().ToString("N") + ".sqlite");
            QueryExecutor executor = new QueryExecutor((StringValue)file);
            executor.Connect();
            executor.Evaluate((StringValue)"CREATE TABLE items (id INTEGER PRIMARY KEY, name TEXT)");
            Assert.Equal(1, executor.Evaluate((StringValue)"INSERT INTO items (name) VALUES ('a')"));
            executor.Evaluate((StringValue)"INSERT INTO items (name) VALUES ('b')");
            DataReaderWrapper rows = executor.Invoke<object>((StringValue)"SELECT id, name FROM items ORDER BY id", null);
            Assert.True(rows.IsOpen);
            Assert.Equal(2, rows.ColumnCount);
            Assert.True(rows.Advance());
            Assert.Equal("a", rows.GetValue(1));
            Assert.True(rows.Advance());
            Assert.Equal("b", rows.GetValue(1));
            Assert.False(rows.Advance());
            rows.Reset();
            Assert.False(rows.IsOpen);
            DataReaderWrapper found = executor.Invoke<object>((StringValue)"SELECT id FROM items WHERE name = ?", new StringValue[] { "b" });
            Assert.True(found.Advance());
            Assert.Equal(2L, found.GetValue(0));
            found.Reset();
            executor.session.Close();
        }
    }
}
