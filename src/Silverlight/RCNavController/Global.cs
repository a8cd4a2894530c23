/*
 * Extension helpers that let any element inside a NavController reach it by walking up the visual
 * tree, either to start navigation or to hide the loading overlay.
 */
using System.Windows;
using System.Windows.Media;

namespace RCNavController
{
    public static partial class Global
    {
        public static void ChangeControl(this UIElement uc, UIElement newControl)
        {
            var navController = uc.FindParent<NavController>();
            if (navController != null) navController.NavigateToControl(newControl);
        }

        public static void HideLoading(this UIElement uc)
        {
            var navController = uc.FindParent<NavController>();
            if (navController != null) navController.Hide();
        }

        /// <summary>
        /// The search starts at the parent, so the element itself never matches. It returns null
        /// when no ancestor is a T, which the helpers above treat as a no-op.
        /// </summary>
        public static T FindParent<T>(this UIElement uc) where T : class
        {
            var parent = VisualTreeHelper.GetParent(uc);
            while (parent != null && !(parent is T)) parent = VisualTreeHelper.GetParent(parent);
            return parent as T;
        }
    }
}
