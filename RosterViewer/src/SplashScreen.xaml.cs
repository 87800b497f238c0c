/*
 * Displays the XAML-defined splash window shown during startup.
 */
using System.Windows;

namespace RosterViewer
{
    public partial class SplashScreen : Window
    {
        public SplashScreen()
        {
            InitializeComponent();
        }
    }
}
