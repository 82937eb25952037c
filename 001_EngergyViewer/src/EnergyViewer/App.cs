/*
 * Starts the WPF application with Window1 as its main window. Any exception left unhandled, on the
 * UI dispatcher or anywhere in the application domain, is shown in a message box.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace EnergyViewer {
    public class App : Application {
        /// <summary>
        /// Opens the main window and runs until it closes.
        /// </summary>
        [STAThread]
        public static void Main() {
            new App().Run(new Window1());
        }

        public App() {
            // The handler leaves e.Handled unset, so after its message box WPF still treats the
            // exception as unhandled.
            this.DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(App_DispatcherUnhandledException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
            MessageBox.Show("CurrentDomain_UnhandledException " + e.ExceptionObject);
        }

        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e) {
            MessageBox.Show("App_DispatcherUnhandledException " + e.Exception.ToString());
        }
    }
}
