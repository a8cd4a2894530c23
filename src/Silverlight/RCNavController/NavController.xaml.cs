/*
 * Swaps the displayed control behind a transition. Navigation freezes the current content into an
 * image overlay and shows the gray and loader overlays. The new child goes in only when
 * DisplayOverlays finishes. Once loaded, the new control calls Hide, which runs HideOverlays and
 * then collapses all three overlays.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace RCNavController
{
    public partial class NavController : UserControl
    {
        private UIElement waitingControl = null;
        public NavController()
        {
            InitializeComponent();
        }

        public void NavigateToControl(UIElement newControl)
        {
            // Only one pending control is kept, so a second call before DisplayOverlays completes
            // replaces the first.
            waitingControl = newControl;

            // The snapshot is taken before the child changes, so the overlay still shows the old
            // content during the swap.
            var bitmap = new WriteableBitmap(this.ContentContainer, null);
            this.ImageOverlay.Source = bitmap;
            bitmap.Invalidate();
            this.ImageOverlay.Visibility = Visibility.Visible;
            this.GrayOverlay.Visibility = Visibility.Visible;
            this.Loader.Visibility = Visibility.Visible;
            this.DisplayOverlays.Begin();
        }

        public void Hide()
        {
            this.HideOverlays.Begin();
        }

        private void DisplayOverlays_Completed(object sender, EventArgs e)
        {
            this.ContentContainer.Child = waitingControl;
            waitingControl = null;
        }

        private void HideOverlays_Completed(object sender, EventArgs e)
        {
            this.ImageOverlay.Visibility = Visibility.Collapsed;
            this.GrayOverlay.Visibility = Visibility.Collapsed;
            this.Loader.Visibility = Visibility.Collapsed;
        }
    }
}
