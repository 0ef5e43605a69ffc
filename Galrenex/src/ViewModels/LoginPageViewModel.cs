/*
 * Runs the login form. The command calls LoginAsync, which validates the model, hashes the
 * password, calls ValidateUser through RunSafe and parses the XML reply. A result of 1 saves the
 * user's id, name, code and hash to Settings and opens the main page. Invalid fields or any other
 * result show an alert and stay on this page.
 */
using System.Threading.Tasks;
using Galrenex.Helpers;
using Galrenex.Models;
using Galrenex.Models.Requests;
using Galrenex.Models.Responses;
using Galrenex.Services;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace Galrenex.ViewModels
{
    public class LoginPageViewModel : BasePageViewModel
    {
        private ICryptographyService _cryptographyService;
        private IPageDialogService _pageDialogService;

        public DelegateCommand OnLoginCommand { get; set; }

        public LoginModel Model { get; set; } = new LoginModel();

        public LoginPageViewModel(IApiManager apiManager, INavigationService navigationService, ICryptographyService cryptographyService, IPageDialogService pageDialogService) : base(navigationService, apiManager)
        {
            _cryptographyService = cryptographyService;
            _pageDialogService = pageDialogService;

            OnLoginCommand = new DelegateCommand(async () =>
            {
                await LoginAsync();
            });
        }

        /// <summary>
        /// Sends the user code and the password's MD5 with the stored push token; a valid user is kept
        /// in Settings and the main page opens over this one.
        /// </summary>
        public async Task LoginAsync()
        {
            if (!Model.Validate())
            {
                await _pageDialogService.DisplayAlertAsync(AppResources.AppName, GetModelErrorMessage(Model), "Ok");
                return;
            }

            var request = new AuthenticateUserRequest
            {
                UserCode = Model.UserCode,
                PasswordEncryted = _cryptographyService.GetMD5(Model.Password),
                FirebaseUserToken = Settings.FirebaseUserToken
            };
            var call = ApiManager.ValidateUser(request);
            // RunSafe is awaited, but the outcome is read from the call task itself. A faulted or
            // cancelled request just returns here, with no further message from this method.
            await RunSafe(call);
            if (call.Status != TaskStatus.RanToCompletion)
            {
                return;
            }

            var user = XmlConvert.DeserializeObject<ValidateUserResponse>(await call.Result.Content.ReadAsStringAsync());
            // Only 1 counts as valid. A reply without a re element deserializes to 0 and is
            // refused too.
            if (user.Result != 1)
            {
                await _pageDialogService.DisplayAlertAsync(AppResources.LoginErrorTitle, AppResources.LoginErrorMessage, "Ok");
                return;
            }

            Settings.UserId = user.UserId;
            Settings.UserName = user.UserName;
            Settings.UserCode = request.UserCode;
            // What gets stored is the MD5 text sent in the request, not the typed password.
            Settings.UserPassword = request.PasswordEncryted;
            await NavigationService.NavigateAsync(NavigationConstants.Main);
        }
    }
}
