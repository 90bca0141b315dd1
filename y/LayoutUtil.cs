using App.Data;

namespace y
{
    /// <summary>
    /// Writes a message with its tag to the program's log (Logger).
    /// </summary>
    public static class LayoutUtil
    {
        public static void f(StringValue tag, StringValue message)
        {
            Logger.WriteLog(tag, message);
        }

        public static void s(StringValue tag, StringValue message)
        {
            Logger.WriteLog(tag, message);
        }
    }
}
