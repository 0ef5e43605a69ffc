namespace Galrenex.Models.Requests
{
    public class AuthenticateUserRequest
    {
        public string UserCode { get; set; }

        /// <summary>
        /// The MD5 hash text of the password.
        /// </summary>
        public string PasswordEncryted { get; set; }

        public string FirebaseUserToken { get; set; }
    }
}
