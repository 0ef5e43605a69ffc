/*
 * Code-behind for the main page: each time the page appears with a binding context it runs the
 * view model's notifications command, and it treats a tap as a back-button press.
 */
using System;
using Galrenex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galrenex.Views
{
	public partial class MainPage : ContentPage
	{
		public MainPage ()
		{
			InitializeComponent();
		}

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if(BindingContext != null)
            {
                ((MainPageViewModel)this.BindingContext).OnGetNotificationsListCommand.Execute();
            }
        }

        private void Handle_Tapped(object sender, EventArgs e)
        {
            this.OnBackButtonPressed();
        }
    }
}
