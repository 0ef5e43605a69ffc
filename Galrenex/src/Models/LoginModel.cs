/*
 * Holds the login form's fields. Validate fails for a field that is null, empty or white space,
 * with its AppResources text as the error.
 */
using System.ComponentModel.DataAnnotations;

namespace Galrenex.Models
{
    public class LoginModel : ValidateModelBase
    {
        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.UserCodeText))]
        public string UserCode { get; set; }

        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.PasswordText))]
        public string Password { get; set; }
    }
}
