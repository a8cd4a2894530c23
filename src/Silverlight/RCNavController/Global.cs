using System.Windows;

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
            var navController = uc.FindParent < NavController>();
            if (navController != null) navController.Hide();
        }
    }
}
