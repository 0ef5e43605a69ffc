/*
 * Declares two asynchronous calls, validating a user and fetching notifications, each taking a
 * request model and returning the raw HTTP response.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Galrenex.Models.Requests;

namespace Galrenex.Services
{
    public interface IIxsariaService
    {
        #region Login
        Task<HttpResponseMessage> ValidateUser(AuthenticateUserRequest values);
        #endregion
        #region Notifications
        Task<HttpResponseMessage> GetUserNotifications(GetNotificationsRequest values);
        #endregion
    }
}
