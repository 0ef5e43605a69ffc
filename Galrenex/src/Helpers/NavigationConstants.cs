/*
 * Holds the page names and the absolute root used to build navigation paths, so every caller
 * shares one spelling of each route.
 */
namespace Galrenex.Helpers
{
    public static class NavigationConstants
    {

        public const string RootAbsoluteNavigation = "Galrenex://app";

        #region Pages
        public const string Splash = "SplashPage";
        public const string Login = "LoginPage";
        public const string Main = "MainPage";
        #endregion

        #region Navigations
        public const string NotificationDetail = "NotificationPageDetail";
        #endregion
    }
}
