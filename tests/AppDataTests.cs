using System.IO;
using App.Data;
using Xunit;

namespace App.Tests
{
    public class AppDataTests
    {
        [Fact]
        public void StringValueOperations()
        {
            StringValue text = (StringValue)"Hello World";
            Assert.Equal("Hello World!", (string)(text + "!"));
            Assert.Equal("World", (string)text.Slice(6, 11));
            Assert.Equal("HELLO WORLD", (string)text.UpperCase());
            Assert.True(text.Equals((StringValue)"Hello World"));
        }
    }
}
