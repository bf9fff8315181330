/*
 * Starts the Silverlight application by making a Page the root visual, and sends unhandled
 * exceptions to the hosting browser page. The constructor attaches the startup, exit and
 * unhandled-exception handlers before InitializeComponent runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Diagnostics;
using System.Windows.Browser;

namespace MyIXRATROXmlDataValidator
{
    public partial class App : Application
    {
        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }//end of App()

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new Page();
        }//end of Application_Startup()

        private void Application_Exit(object sender, EventArgs e)
        {

        }//end of Application_Exit()

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // With a debugger attached, the exception stays unhandled so the debugger can stop on
            // it. Otherwise it is marked handled, which keeps the plug-in running, and it is
            // reported later through the dispatcher.
            if (!Debugger.IsAttached)
            {
                e.Handled = true;
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }//end of Application_UnhandledException()

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            // Any failure while reporting is swallowed, so the report itself cannot raise a second
            // unhandled exception.
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Backslashes are doubled first so that the \n escapes added afterwards stay
                // single. Double quotes become single quotes and every line-break form becomes \n,
                // so the text fits inside the double-quoted JavaScript string passed to Eval.
                errorMsg = errorMsg.Replace("\\", "\\\\").Replace('"', '\'').Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n");

                HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight 2 Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }//end of ReportErrorToDOM()
    }// end of class App
}
