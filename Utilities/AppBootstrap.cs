using System;
using System.Threading;
using System.Windows.Forms;
using g;
using y;

namespace Utilities
{
    /// <summary>
    /// Sets the program up once, from its first screen or service: the library's work for the
    /// UI thread (WorkerThread.InvokeOnUi) goes to that screen's window, and errors no code
    /// catches are written to the log.
    /// </summary>
    public static class AppBootstrap
    {
        private static bool done;

        public static void g(Context context)
        {
            HostContext screen = context as HostContext;
            if (screen != null && Logger.MainForm == null)
            {
                Logger.MainForm = screen.Window;
            }
            if (done)
            {
                return;
            }
            done = true;
            Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs args)
            {
                ErrorLogger.o(args.Exception);
            };
            AppDomain.CurrentDomain.UnhandledException += delegate(object sender, UnhandledExceptionEventArgs args)
            {
                Exception error = args.ExceptionObject as Exception;
                if (error != null)
                {
                    ErrorLogger.o(error);
                }
            };
        }
    }
}
