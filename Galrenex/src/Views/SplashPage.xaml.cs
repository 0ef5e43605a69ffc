/*
 * Code-behind for the splash page that hides the navigation bar, then waits three seconds after
 * appearing before asking its view model to go to the login page.
 */
using System;
using System.Threading.Tasks;
using Galrenex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galrenex.Views
{
	public partial class SplashPage : ContentPage
	{
		public SplashPage ()
		{
			InitializeComponent ();
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, so each showing of this page restarts the wait before
            // navigating.
            await Task.Delay(3000);

            // Without a binding context the page stays on the splash screen.
            if (BindingContext != null)
                ((SplashPageViewModel)BindingContext).GoToLoginPageCommand.Execute();
        }
	}
}
