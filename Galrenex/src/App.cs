/*
 * Sets up the Prism app. RegisterTypes keeps the dialog service in UserDialogs and registers the
 * four pages for navigation. Prism then runs OnInitialized, which saves each pushed token to
 * Settings and opens the splash page.
 */
using Acr.UserDialogs;
using Galrenex.Events;
using Galrenex.Helpers;
using Galrenex.Views;
using Prism.Events;
using Prism.Unity;
using Unity;
using Xamarin.Forms.Xaml;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
namespace Galrenex
{
    public class App : PrismApplication
    {
        #region Platform values
        /// <summary>
        /// Screen size in dp, set by the platform head before the app is built.
        /// </summary>
        public static double ScreenWidth { get; set; }

        public static double ScreenHeight { get; set; }

        public static IUserDialogs UserDialogs { get; private set; }
        #endregion

        public App(IPlatformInitializer initializer = null) : base(initializer)
        {
        }

        protected override async void OnInitialized()
        {
            // Prism events are not replayed, so the subscription must come before navigation.
            // Otherwise an early token would never reach Settings.FirebaseUserToken, which
            // LoginAsync sends.
            Container.Resolve<IEventAggregator>().GetEvent<FirebaseTokenRefreshEvent>().Subscribe(token => Settings.FirebaseUserToken = token);

            await NavigationService.NavigateAsync(NavigationConstants.Splash);
        }

        protected override void RegisterTypes()
        {
            UserDialogs = Acr.UserDialogs.UserDialogs.Instance;

            Container.RegisterTypeForNavigation<SplashPage>();
            Container.RegisterTypeForNavigation<LoginPage>();
            Container.RegisterTypeForNavigation<MainPage>();
            Container.RegisterTypeForNavigation<NotificationPageDetail>();
        }
    }
}
