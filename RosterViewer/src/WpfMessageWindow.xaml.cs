/*
 * Shows a message dialog whose buttons are built from a string array and records the clicked
 * button's text in Result. The caller reads Result after ShowDialog returns. Once its window
 * handle exists, the window hides its system menu and caption buttons.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Runtime.InteropServices;

namespace RosterViewer
{
    /// <summary>
    /// Interaction logic for WpfMessageWindow.xaml
    /// </summary>
    public partial class WpfMessageWindow : Window
    {
        internal string Result = string.Empty;

        /// <summary>
        /// defaultButton and cancelButton both default to index 0, so with { "Continue", "Shut
        /// down" } the Continue button answers both Enter and Escape.
        /// </summary>
        internal WpfMessageWindow( string[] buttons, int defaultButton = 0, int cancelButton = 0 )
        {
            InitializeComponent();

            // Buttons are added last to first, so the panel holds them in reverse array order.
            for( int i = buttons.Length - 1; i >= 0; i-- )
            {
                Button b = new Button();
                if( i == defaultButton )
                {
                    b.IsDefault = true;
                }
                if( i == cancelButton )
                {
                    b.IsCancel = true;
                }
                b.Click += button_Click;
                b.Content = buttons[i];
                b.Height = 23;
                b.MinWidth = 75;
                b.Margin = new Thickness( 2, 4, 2, 4 );
                b.Padding = new Thickness( 4, 0, 4, 0 );

                stackPanel.Children.Add( b );
            }
        }
        void button_Click( object sender, RoutedEventArgs e )
        {
            Button clickedButton = (Button)sender;
            Result = (string)clickedButton.Content;
            // DialogResult may only be set on a window opened with ShowDialog, so it is set only
            // inside a modal loop; a cancel button yields false.
            if( IsModal() )
            {
                if( clickedButton.IsCancel )
                {
                    DialogResult = false;
                }
                else
                {
                    DialogResult = true;
                }
            }
            Close();
        }
        internal bool IsModal()
        {
            return System.Windows.Interop.ComponentDispatcher.IsThreadModal;
        }
        protected override void OnSourceInitialized( EventArgs e )
        {
            base.OnSourceInitialized( e );
            HideMinMaxCloseButtons( this );
            // The label is collapsed when it has no text, so it takes no space in the layout.
            if( string.IsNullOrWhiteSpace( label1.Text ) )
            {
                label1.Visibility = Visibility.Collapsed;
            }
        }
        [DllImport( "user32.dll", EntryPoint = "GetWindowLong", SetLastError = true )]
        private static extern int GetWindowLong( IntPtr hWnd, int nIndex );

        [DllImport( "user32.dll", EntryPoint = "SetWindowLong" )]
        private static extern int SetWindowLong( IntPtr hWnd, int nIndex, int dwNewLong );

        private const int GWL_STYLE = -16;
        private const int WS_MAXIMIZEBOX = 0x10000; //maximize button
        private const int WS_MINIMIZEBOX = 0x20000; //minimize button
        private const int WS_SYSMENU = 0x80000; //close button

        internal static void HideMinMaxCloseButtons( Window window )
        {
            IntPtr hwnd = new WindowInteropHelper( window ).Handle;
            // Clearing WS_SYSMENU removes the system menu, which also removes the close, minimize
            // and maximize buttons from the title bar.
            SetWindowLong( hwnd, GWL_STYLE, GetWindowLong( hwnd, GWL_STYLE ) & ~WS_SYSMENU );
        }
    }
}
