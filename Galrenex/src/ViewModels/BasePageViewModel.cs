/*
 * Gives page view models shared state and helpers: the navigation service, an optional API
 * manager, a title and busy flag, a wrapper that awaits work behind a loading dialog and turns
 * failures into an alert, and formatters that join validation errors into one message.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Galrenex.Models;
using Galrenex.Services;
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Forms;

namespace Galrenex.ViewModels
{
    public abstract class BasePageViewModel : BindableBase
    {
        public IApiManager ApiManager;
        public INavigationService NavigationService;

        public string Title { get; set; }

        public bool IsBusy { get; set; }

        public BasePageViewModel(INavigationService navigationService, IApiManager apiManager = null)
        {
            ApiManager = apiManager;
            NavigationService = navigationService;
        }

        /// <summary>
        /// Takes a task that is already running and awaits it; any exception it throws surfaces at
        /// the await and is caught here instead of reaching the caller. Cancellation only clears
        /// the busy flag and the dialog, while every other failure also shows the connection error
        /// alert.
        /// </summary>
        public async Task RunSafe(Task task, bool ShowLoading = true, string loadinMessage = null)
        {
            try
            {
                IsBusy = true;
                if (ShowLoading)
                    App.UserDialogs.ShowLoading(loadinMessage ?? AppResources.LoadingMessage);
                await task;
            }
            catch (TaskCanceledException)
            {
                IsBusy = false;
                App.UserDialogs.HideLoading();
            }
            catch (AggregateException eg)
            {
                IsBusy = false;
                var ex = eg.InnerException;

                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                App.UserDialogs.HideLoading();
                await Application.Current.MainPage.DisplayAlert(AppResources.ErrorConnectionTitle, AppResources.ErrorConnectionMessage, "Ok");
                
            }
            catch (Exception e)
            {
                IsBusy = false;
                App.UserDialogs.HideLoading();
                await Application.Current.MainPage.DisplayAlert(AppResources.ErrorConnectionTitle, AppResources.ErrorConnectionMessage, "Ok");
            }
            finally
            {
                // Runs after every path, so after a caught failure the busy flag is cleared and
                // the dialog hidden a second time; when ShowLoading is false the catch blocks
                // still call HideLoading.
                IsBusy = false;
                if (ShowLoading)
                    App.UserDialogs.HideLoading();
            }
        }
        /// <summary>
        /// Each error becomes the bullet, a space and its message; with bullet "-" and errors A and
        /// B this gives the empty-fields text, a newline and a space, then "- A", a newline and "-
        /// B".
        /// </summary>
        protected string GetModelErrorMessage(ValidateModelBase validateModel, string separator = "\n", string bulletPoint = "")
        {
            var errorsCol = validateModel.ModelErrors.Select(x => $"{bulletPoint} {x.ErrorMessage}");
            var errorsMessage = string.Join(separator, errorsCol);
            return $"{AppResources.EmptyFieldsMessage}\n {errorsMessage}";
        }
        /// <summary>
        /// Same format, but flattens the errors of all given models, in order, into one list; with
        /// no models only the empty-fields text, a newline and a space remain.
        /// </summary>
        protected string GetModelErrorMessage(string separator = "\n", string bulletPoint = "", params ValidateModelBase[] validateModels)
        {
            var validationErrorsCol = validateModels.SelectMany(vModels => vModels.ModelErrors).Select(x => $"{bulletPoint} {x.ErrorMessage}");
            var validationErrors = string.Join(separator, validationErrorsCol);
            return $"{AppResources.EmptyFieldsMessage}\n {validationErrors}";
        }
    }
}
