using System.Net.Http;
using System.Threading.Tasks;
using Galrenex.Models.Requests;

namespace Galrenex.Services
{
    /// <summary>
    /// Same operations as IIxsariaService, and is the service base view models hold.
    /// </summary>
    public interface IApiManager
    {
        #region Login
        Task<System.Net.Http.HttpResponseMessage> ValidateUser(AuthenticateUserRequest values);
        #endregion

        #region Notifications
        Task<System.Net.Http.HttpResponseMessage> GetUserNotifications(GetNotificationsRequest values);
        #endregion
    }
}
