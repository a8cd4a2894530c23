/*
 * Main screen. The videos, files and options buttons open their screens through its own
 * navController member, while logout replaces the whole page with Login through the nearest
 * enclosing NavController.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using RCNavController.Controls;

namespace RCNavController
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
            this.Loaded += (se, ev) => { this.HideLoading(); };       
        }

        private void videosBtn_Click(object sender, RoutedEventArgs e)
        {
            navController.NavigateToControl(new Videos());
        }

        private void filesBtn_Click(object sender, RoutedEventArgs e)
        {
            navController.NavigateToControl(new Files());
        }

        private void optionsBtn_Click(object sender, RoutedEventArgs e)
        {
            navController.NavigateToControl(new Options());
        }

        private void logoutBtn_Click(object sender, RoutedEventArgs e)
        {
            // ChangeControl searches upward from this page, so it replaces MainPage itself rather
            // than the content of navController.
            this.ChangeControl(new Login());
        }
    }
}
