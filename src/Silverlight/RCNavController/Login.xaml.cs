/*
 * Login screen that hides the loading overlay once loaded, and whose button asks the enclosing
 * NavController to switch to MainPage.
 */
using System.Windows;
using System.Windows.Controls;

namespace RCNavController
{
    public partial class Login : UserControl
    {
        public Login()
        {
            InitializeComponent();
            this.Loaded += (se, ev) => { this.HideLoading(); };   
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.ChangeControl(new MainPage());
        }
    }
}
