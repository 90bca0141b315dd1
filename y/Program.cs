using System.Windows.Forms;
using App.Controls;
using Utilities;

namespace y
{
    /// <summary>
    /// The program's start: visual styles, the program's context (AppContext), the main window
    /// opened from it as any screen is (a command naming its class; it starts the download
    /// service itself), then the message loop until the main window closes.
    /// </summary>
    internal static class Program
    {
        [System.STAThread]
        private static void Main()
        {
            ViewCoordinator.InitializeVisualStyles('\0', 0);
            g.HostContext main = Open();
            main.Window.FormClosed += delegate { Application.ExitThread(); };
            ControlHelpers3.EventSource.RunMessageLoop('\0', 0);
        }

        /// <summary>
        /// Opens the main window from the program's context, which the window keeps (appState)
        /// and ends when it is destroyed.
        /// </summary>
        internal static MainWindow2 Open()
        {
            AppContext program = new AppContext(new Command());
            MainWindow2 main = (MainWindow2)g.HostContext.Start(program, new Command(program, new TypeBinding(typeof(MainWindow2))), null, 0);
            main.appState = program;
            return main;
        }
    }
}
