/*
 * Shows the stored user's notifications. The command calls GetNotificationsAsync, which requests
 * the list for Settings.UserId, parses the XML and raises change notices for the list and the
 * cleared selection. Setting SelectedNotification from the view opens the detail page, passing the
 * item as the ItemSelected navigation parameter.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Galrenex.Helpers;
using Galrenex.Models.Requests;
using Galrenex.Models.Responses;
using Galrenex.Services;
using Prism.Commands;
using Prism.Navigation;

namespace Galrenex.ViewModels
{
    public class MainPageViewModel : BasePageViewModel
    {
        private NotificationItem _selectedNotification;

        public DelegateCommand OnGetNotificationsListCommand { get; set; }

        public List<NotificationItem> Notifications { get; set; } = new List<NotificationItem>();

        /// <summary>
        /// The tapped row; setting it opens that notification's details.
        /// </summary>
        public NotificationItem SelectedNotification
        {
            get => _selectedNotification;
            set
            {
                _selectedNotification = value;
                // Null is stored without navigating, so the view can clear its selection without
                // opening a page.
                if (value != null)
                {
                    OpenDetail(value);
                }
            }
        }

        public MainPageViewModel(IApiManager apiManager, INavigationService navigationService) : base(navigationService, apiManager)
        {
            OnGetNotificationsListCommand = new DelegateCommand(async () =>
            {
                await GetNotificationsAsync();
            });
        }

        /// <summary>
        /// Loads the stored user's notifications anew and clears the selection.
        /// </summary>
        public async Task GetNotificationsAsync()
        {
            // Clv is the same service key that ValidateUser sends.
            var call = ApiManager.GetUserNotifications(new GetNotificationsRequest { Clv = "YOUR_SERVICE_KEY", UserId = Settings.UserId.ToString() });
            await RunSafe(call);
            if (call.Status != TaskStatus.RanToCompletion)
            {
                return;
            }

            Notifications = XmlConvert.DeserializeObject<NotificationsResponse>(await call.Result.Content.ReadAsStringAsync()).Notifications;
            // This sets the field rather than the property, so clearing the selection does not run
            // OpenDetail. The second notice then tells the view the selection is empty.
            _selectedNotification = null;
            RaisePropertyChanged(nameof(Notifications));
            RaisePropertyChanged(nameof(SelectedNotification));
        }

        /// <summary>
        /// This is async void because the property setter cannot await, so the setter returns
        /// before navigation finishes.
        /// </summary>
        private async void OpenDetail(NotificationItem item)
        {
            await NavigationService.NavigateAsync(NavigationConstants.NotificationDetail, new NavigationParameters { { "ItemSelected", item } });
        }
    }
}
