/*
 * Adapts the generated SOAP client to the HttpResponseMessage-based service interface. Each method
 * runs the blocking SOAP call inside Task.Run, uses a new client that is disposed afterwards, and
 * wraps the returned string as a text/xml body. The status is set to OK whenever the call returns,
 * and exceptions from the call surface through the returned task instead.
 */
using System.Net;
using System.Net.Http;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using Galrenex.Droid.IxsariaAsmxService;
using Galrenex.Models.Requests;
using Galrenex.Services;

namespace Galrenex.Droid.Services
{
    public class IxsariaService_ASMX : IIxsariaService, IApiManager
    {
        public Task<HttpResponseMessage> ValidateUser(AuthenticateUserRequest values)
        {
            return Task.Run(() =>
            {
                var responseMessage = new HttpResponseMessage();

                using (var service = new IxsariaAsmxService.Galrenex())
                {
                    // Only the user code goes through SecurityElement.Escape, so "a<b" is sent as
                    // "a&lt;b"; the other two values are inserted as given.
                    string codigo = "<?xml version='1.0' encoding='UTF-8'?><main>";
                    //'co':Codigo de usuario
                    //'di':Device Id de Firebase
                    codigo += "<co>" + SecurityElement.Escape(values.UserCode) + "</co>";
                    codigo += "<cl>" + values.PasswordEncryted + "</cl> ";
                    codigo += "<di>" + values.FirebaseUserToken + "</di> ";
                    codigo += "</main> ";

                    // The fixed string is sent as clv and the XML document as cadin.
                    string result = service.ValidaUser("YOUR_SERVICE_KEY", codigo);
                    responseMessage.StatusCode = HttpStatusCode.OK;

                    responseMessage.Content = new StringContent(result, Encoding.Default, "text/xml");
                }
                return responseMessage;
            });
        }

        public Task<HttpResponseMessage> GetUserNotifications(GetNotificationsRequest values)
        {
            return Task.Run(() =>
            {
                var responseMessage = new HttpResponseMessage();

                using (var service = new IxsariaAsmxService.Galrenex())
                {
                    // Unlike ValidateUser, the two values are passed directly with no XML
                    // wrapping.
                    string result = service.DameNoti(values.Clv, values.UserId);
                    responseMessage.StatusCode = HttpStatusCode.OK;

                    responseMessage.Content = new StringContent(result, Encoding.Default, "text/xml");
                }
                return responseMessage;
            });
        }


    }
}
