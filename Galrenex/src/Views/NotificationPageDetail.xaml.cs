/*
 * Code-behind for the notification detail page; it only loads its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galrenex.Views
{
    public partial class NotificationPageDetail : ContentPage
    {
        public NotificationPageDetail()
        {
            InitializeComponent();
        }
    }
}
