/*
 * Installs process-wide exception handlers, logs every first-chance exception to the console and
 * to a size-capped log file, and shows a splash screen while the main window is built. Each
 * unhandled-exception handler passes its exception to ProcessException. ProcessException moves to
 * the UI thread, formats the error with GetErrorMessage and shows a WpfMessageWindow: an OK-only
 * box when the runtime is terminating, otherwise a Continue or Shut down choice. The handlers are
 * attached only when no debugger is attached.
 */
using System.Runtime.ExceptionServices;
using RosterViewerLib;
using System.Windows;
using System.Windows.Threading;
using System.Threading.Tasks;
using System;
using System.Text;
using System.IO;
using System.Diagnostics;
namespace RosterViewer
{
    public partial class App : System.Windows.Application
    {
        protected override void OnStartup( StartupEventArgs e )
        {
            base.OnStartup( e );

            //Show Splash Screen
            SplashScreen splashScreen = new SplashScreen();
            this.MainWindow = splashScreen;
            splashScreen.Show();

            // The background task only calls back onto the UI thread, so the main window is built
            // in a later dispatcher call and OnStartup returns with just the splash screen open.
            Task.Factory.StartNew( () =>
            {

                Dispatcher.Invoke( () =>
                {
                    //Open Main Window
                    MainWindow mainWindow = new MainWindow();
                    // MainWindow is switched to the new window before the splash closes, so the
                    // window being closed is no longer the application's main window.
                    this.MainWindow = mainWindow;
                    mainWindow.Show();

                    // Close Splash Screen                    
                    splashScreen.Close();
                } );
            } );
        }
        public App()
        {
            Trace.Listeners.Add( new TextWriterTraceListener( Console.Out ) );
            // With a debugger attached none of the handlers are hooked, so exceptions reach the
            // debugger and the default handling unchanged.
            if( !Debugger.IsAttached )
            {
                AppDomain.CurrentDomain.FirstChanceException += CurrentDomain_FirstChanceException;
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
                DispatcherUnhandledException += App_DispatcherUnhandledException;
                TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
            }
        }

        /// <summary>
        /// Set while this thread runs the first-chance handler.
        /// </summary>
        [ThreadStatic]
        private static bool loggingFirstChanceException;

        /// <summary>
        /// Must not throw. Even a caught exception here raises this event again, so a nested call
        /// returns at once instead of recursing until the stack overflows.
        /// </summary>
        private void CurrentDomain_FirstChanceException( object sender, FirstChanceExceptionEventArgs e )
        {
            if( loggingFirstChanceException )
            {
                return;
            }
            loggingFirstChanceException = true;
            string message = GetErrorMessage( e.Exception );
            Console.WriteLine( message );
            // Any I/O failure below is swallowed by the empty catch, so a logging error only loses
            // that entry.
            try
            {

                string logfilePath = RosterViewerWindow.ErrorLogPath;
                if( string.IsNullOrEmpty( logfilePath ) )
                {
                    logfilePath = @".\Logs\error.log";
                }
                string logFolder = Path.GetDirectoryName( logfilePath );
                // A freshly created folder cannot hold the log yet, so the size check runs only
                // when the folder already existed.
                if( !Directory.Exists( logFolder ) )
                {
                    Directory.CreateDirectory( logFolder );
                }
                else
                {
                    FileInfo fi = new FileInfo( logfilePath );
                    // Once the log passes 50,000,000 bytes no further entries are appended; this
                    // return still runs the finally block, which clears the flag.
                    if( fi.Exists && fi.Length > 50000000 )
                    {
                        return;
                    }
                }
                using( StreamWriter streamWriter = File.AppendText( logfilePath ) )
                {
                    streamWriter.WriteLine( "Error logged " + DateTime.Now.ToString( "dd-MM-yyyy HH:mm:ss" ) );
                    streamWriter.WriteLine( message );
                    streamWriter.WriteLine( "-------------------------------" );
                }
            }
            catch
            {
            }
            finally
            {
                // Cleared on every exit path, including the early size-limit return, so the next
                // exception on this thread is logged again.
                loggingFirstChanceException = false;
            }

        }
        private void App_DispatcherUnhandledException( object sender, DispatcherUnhandledExceptionEventArgs e )
        {

            // Marking the event handled after the dialog keeps the dispatcher running, so the app
            // continues unless the user picked Shut down.
            ProcessException( e.Exception, false );

            // Prevent default unhandled exception processing
            e.Handled = true;
        }
        private void TaskScheduler_UnobservedTaskException( object sender, UnobservedTaskExceptionEventArgs e )
        {
            ProcessException( e.Exception, false );
            // Prevent default unhandled exception processing
            e.SetObserved();

        }
        private void WinFormsUIThreadException( object? sender, System.Threading.ThreadExceptionEventArgs t )
        {
            ProcessException( t.Exception, false );
        }
        private void CurrentDomain_UnhandledException( object sender, UnhandledExceptionEventArgs e )
        {
            Exception ex = (Exception)e.ExceptionObject;

            // IsTerminating selects the dialog: true gives the OK-only box, after which the
            // process still ends.
            ProcessException( ex, e.IsTerminating );
        }

        private void ProcessException( Exception ex, bool terminal )
        {
            // The dialogs are WPF windows, which only the UI thread may create, so a call from
            // another thread waits for the UI thread to run it.
            if( !Dispatcher.CheckAccess() )
            {
                // Invoke blocks the calling thread until the UI thread has run the dialog, and the
                // re-entered call passes the CheckAccess test.
                Dispatcher.Invoke( () => ProcessException( ex, terminal ) );
                return;
            }
            string exMessage = GetErrorMessage( ex );
            if( terminal )
            {
                WpfMessageWindow mw = new WpfMessageWindow( new string[] { "OK" } );
                mw.Title = "Error";
                mw.textBox.Text = exMessage;
                mw.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                mw.ShowInTaskbar = true;
                mw.ShowDialog();
            }
            else
            {
                string message = string.Empty;
                try
                {
                    // With an owner the dialog stays above the main window; without one it shows
                    // in the taskbar so it can still be found.
                    Window window = MainWindow;
                    WpfMessageWindow mw;
                    mw = new WpfMessageWindow( new string[] { "Continue", "Shut down" } );
                    mw.Title = "Error Message";
                    mw.textBox.Text = exMessage;
                    mw.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    if( window != null )
                    {
                        mw.Owner = window;
                    }
                    else
                    {
                        mw.ShowInTaskbar = true;
                    }
                    mw.ShowDialog();
                    // Result holds the text of the clicked button, or stays empty if no button was
                    // clicked.
                    message = mw.Result;
                }
                catch
                {
                    // If the custom dialog cannot be shown, a plain message box reports the error
                    // and message stays empty, so the app continues.
                    Console.WriteLine( exMessage );
                    MessageBox.Show( "Error: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error );
                }
                if( message.Equals( "Shut down", StringComparison.Ordinal ) )
                {
                    Environment.Exit( 1 );
                }
            }
        }
        /// <summary>
        /// Builds the report text from a fixed header and the outer message, every inner
        /// exception's message in chain order, and then only the outer stack trace.
        /// </summary>
        internal static string GetErrorMessage( Exception ex )
        {

            StringBuilder errorText = new StringBuilder( "An application error occurred. Please contact the support team with the following information:\n\n" + ex.Message );
            Exception inEx = ex.InnerException;
            string sInner = string.Empty;
            // For A wrapping B wrapping C, sInner becomes " : Inner Exception = B : Inner
            // Exception = C".
            while( inEx != null )
            {
                sInner += " : Inner Exception = " + inEx.Message;
                inEx = inEx.InnerException;
            }
            if( sInner != string.Empty )
            {
                errorText.Append( "\nInner Exceptions\n" + sInner );
            }
            errorText.Append( "\n\nStack trace:\n" + ex.StackTrace + "\n" );
            return errorText.ToString();
        }
    }
}
