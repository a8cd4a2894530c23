/*
 * Screen that, once loaded, tells the enclosing NavController to take down its loading overlays.
 */
using System.Windows;
using System.Windows.Controls;

namespace RCNavController.Controls
{
    public partial class Videos : UserControl
    {
        public Videos()
        {
            InitializeComponent();
            this.Loaded += (se, ev) => { this.HideLoading(); };   
        }
    }
}
