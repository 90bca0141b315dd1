namespace Utilities
{
    /// <summary>
    /// The program's main thread: s() gives what a handler posting to it is made with (the
    /// first screen's window, as Context.GetView gives it).
    /// </summary>
    internal class ValueHolder
    {
        public static object s()
        {
            return AppContext.aab == null ? null : AppContext.aab.c;
        }
    }
}
