using System.Windows.Forms;
using App.Controls;
using Utilities;

namespace y
{
    /// <summary>
    /// The program's start: visual styles, the main window opened as any screen is (a command
    /// naming its class; it starts the download service itself), then the message loop until
    /// the main window closes.
    /// </summary>
    internal static class Program
    {
        [System.STAThread]
        private static void Main()
        {
            ViewCoordinator.InitializeVisualStyles('\0', 0);
            Command start = new Command(new Context(), new TypeBinding(typeof(MainWindow2)));
            g.HostContext main = g.HostContext.Start(start.Source, start, null, 0);
            main.Window.FormClosed += delegate { Application.ExitThread(); };
            ControlHelpers3.EventSource.RunMessageLoop('\0', 0);
        }
    }
}
