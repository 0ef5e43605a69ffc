/*
 * Shows a single notification: the item arrives under the "ItemSelected" navigation parameter
 * before the page appears, is stored in Data and announced to bindings, and the back command
 * closes the page.
 */
using System;
using System.Threading.Tasks;
using Galrenex.Helpers;
using Galrenex.Models.Responses;
using Galrenex.Services;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace Galrenex.ViewModels
{
    public class NotificationPageDetailViewModel : BasePageViewModel, INavigatingAware
    {
        private IPageDialogService _pageDialogService;

        public DelegateCommand OnBackCommand { get; set; }

        /// <summary>
        /// Starts as an empty item so bindings have an object before navigation supplies one.
        /// </summary>
        public NotificationItem Data { get; set; } = new NotificationItem();

        public NotificationPageDetailViewModel(IApiManager apiManager, INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, apiManager)
        {
            _pageDialogService = pageDialogService;

            OnBackCommand = new DelegateCommand(async () =>
            {
                await BackAsync();
            });
        }

        public async Task BackAsync()
        {
            // Goes back by a modal pop, without animation.
            await NavigationService.GoBackAsync(null, true, false);
        }

        /// <summary>
        /// Data is replaced only when "ItemSelected" is present; a value of another type sets it to
        /// null.
        /// </summary>
        public void OnNavigatingTo(NavigationParameters parameters)
        {
            // When parameters is null the comparison with true is false, so Data keeps its current
            // value.
            if (parameters?.ContainsKey("ItemSelected") == true)
            {
                this.Data = parameters["ItemSelected"] as NotificationItem;
                // Data is an auto-property that raises no notice itself, so the view sees the new
                // item only through this call.
                RaisePropertyChanged("Data");
            }
        }
    }
}
