/*
 * Exposes a command that sends the app from the splash screen to the login page.
 */
using System;
using Galrenex.Helpers;
using Galrenex.Services;
using Prism.Commands;
using Prism.Navigation;
using Xamarin.Forms;

namespace Galrenex.ViewModels
{
    public class SplashPageViewModel : BasePageViewModel
    {
        public DelegateCommand GoToLoginPageCommand { get; set; }

        public SplashPageViewModel(INavigationService navigationService, IApiManager apiManager = null) : base(navigationService, apiManager)
        {
            GoToLoginPageCommand = new DelegateCommand(OnGoToLogin);
        }

        private async void OnGoToLogin()
        {
            await NavigationService.NavigateAsync($"{NavigationConstants.RootAbsoluteNavigation}/{NavigationConstants.Login}");
        }
    }
}
