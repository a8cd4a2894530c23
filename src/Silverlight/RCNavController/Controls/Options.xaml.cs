/*
 * Screen that, once loaded, asks the nearest enclosing NavController to take down its loading
 * overlays.
 */
using System.Windows;
using System.Windows.Controls;

namespace RCNavController.Controls
{
    public partial class Options : UserControl
    {
        public Options()
        {
            InitializeComponent();
            this.Loaded += (se, ev) => { this.HideLoading(); };   
        }
    }
}
