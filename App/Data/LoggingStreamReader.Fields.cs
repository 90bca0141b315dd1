using System.IO;

namespace App.Data
{
    public partial class LoggingStreamReader
    {
        private Stream adapter;
        private LogContext logContext = new LogContext();

        public LoggingStreamReader(Stream stream) : base(stream)
        {
            adapter = stream;
        }

        private sealed class LogContext
        {
            internal StringValue Category;
        }
    }
}
