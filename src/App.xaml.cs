using System;
using System.Linq;
using System.Windows;

namespace JToolTest
{
    /// <summary>
    /// Starts the test window named on the command line, for example "JToolTest.exe ColorTest".
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // The name is looked up case-sensitively in the JToolTest namespace. An unknown name
            // gives null.
            Type type = e.Args.Length > 0 ? typeof(App).Assembly.GetType("JToolTest." + e.Args[0]) : null;
            // Only Window subclasses start; anything else falls through to the usage message.
            if (type != null && type.IsSubclassOf(typeof(Window)))
            {
                ((Window)Activator.CreateInstance(type)).Show();
                return;
            }
            var names = typeof(App).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Window))).Select(t => t.Name).OrderBy(n => n);
            MessageBox.Show("Usage: JToolTest.exe NAME\nNAME is one of: " + string.Join(", ", names), "JToolTest");
            // No window was shown, so the application is shut down explicitly.
            Shutdown();
        }
    }
}
