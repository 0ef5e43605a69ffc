/*
 * Code-behind for the login page that hides the navigation bar and clears the back button title.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galrenex.Views
{
	public partial class LoginPage : ContentPage
	{
		public LoginPage ()
		{
			InitializeComponent ();
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            NavigationPage.SetHasNavigationBar(this, false);
        }
	}
}
