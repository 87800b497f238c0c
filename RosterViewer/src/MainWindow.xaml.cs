/*
 * Builds the main window by wiring the window, a WpfCanvas that becomes its content, and graphics
 * and input wrappers into the static FrameworkInterfaces, then creating a RosterViewerWindow. Any
 * exception during this is shown in a message box and the window stays open.
 */
using System;
using System.Windows;
using SimpleFrameworkWpfInterface;
using RosterViewerLib;
using System.Windows.Controls;
using RosterViewerLib.SimpleFramework.Controls;

namespace RosterViewer
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            try
            {
                FrameworkInterfaces.WindowInterface = new WpfWindowInterface( this );
                WpfCanvas canvas = new WpfCanvas();
                this.Content = canvas;
                FrameworkInterfaces.GraphicsInterface = new WpfGraphicsInterface( this, canvas );
                FrameworkInterfaces.InputInterface = new WpfInputInterface( this, canvas );
                WindowStartupLocation = WindowStartupLocation.Manual;
                InitializeComponent();

                new RosterViewerWindow( null );
            }
            catch (Exception ex)
            {
                MessageBox.Show( ex.Message + Environment.NewLine );
                return;
            }
            return;
        }
    }
}
