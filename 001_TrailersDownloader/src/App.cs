/*
 * Starts the WPF application: Main builds App, points it at Window1.xaml as the startup window and
 * runs it on an STA thread.
 */
using System;

namespace TrailersDownloader
{
    public partial class App : System.Windows.Application
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            this.StartupUri = new System.Uri("Window1.xaml", System.UriKind.Relative);
        }

        /// <summary>
        /// Application Entry Point.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.STAThreadAttribute()]
        public static void Main()
        {
            App app = new App();
            // InitializeComponent must run before Run so StartupUri is already set when the
            // application starts.
            app.InitializeComponent();
            app.Run();
        }
    }
}
