using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Xml.Linq;
using Galrenex.Droid;
using Galrenex.Droid.Services;
using Galrenex.Helpers;
using Galrenex.Models.Responses;
using IxsariaServer;
using Plugin.Settings;
using Xunit;
using Proxy = Galrenex.Droid.IxsariaAsmxService.Galrenex;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Galrenex.Tests
{
    /// <summary>
    /// The app runs on the phone stand-in, reaching the SOAP service on loopback through the proxy setting.
    /// </summary>
    public class GalrenexTests
    {
        /// <summary>
        /// Static fields are initialized in textual order, so Port already has its value when the
        /// Server is built on it.
        /// </summary>
        private static readonly int Port = FreePort();
        private static readonly Server Server = new Server(Port);

        /// <summary>
        /// The static constructor runs after the field initializers, so Port is set. Routing
        /// through a proxy on loopback sends the requests to the local Server whatever host the
        /// generated proxy names.
        /// </summary>
        static GalrenexTests() => WebRequest.DefaultWebProxy = new WebProxy($"http://127.0.0.1:{Port}");

        /// <summary>
        /// Binding to port 0 makes the OS pick an unused port. The listener is stopped at once, so
        /// the Server, or a test that wants a dead address, can use that number.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Waits for the login page before typing, because input sent earlier would land on the
        /// splash screen. Fields 1 and 2 are the user code and password, and control 3 is the
        /// log-in button. The caller then waits for whatever screen follows.
        /// </summary>
        private static Phone.Phone LogIn(string userCode, string password)
        {
            var phone = Phone.Phone.Start(typeof(MainApplication).Assembly);
            phone.WaitFor("==== LoginPage");
            phone.Do($"type 1 {userCode}");
            phone.Do($"type 2 {password}");
            phone.Do("tap 3");
            return phone;
        }

        [Fact]
        public void Launch_ShowsTheSplashThenTheLoginPage_AndStoresThePushToken()
        {
            // Removing the settings file makes the launch start with no stored user or push token,
            // so the assertions below see values written during this run.
            File.Delete(FileSettings.FilePath);
            var phone = Phone.Phone.Start(typeof(MainApplication).Assembly);

            Assert.StartsWith("==== SplashPage", phone.WaitFor("==== SplashPage"));
            Assert.Contains("<Log in>", phone.WaitFor("==== LoginPage"));
            Assert.Equal(360 / 1.1, App.ScreenWidth, 3);
            Assert.Matches("^[0-9a-f]{32}$", Settings.FirebaseUserToken);
            phone.Do("back");
            // Pressing back on the root login page ends the app rather than navigating.
            Assert.False(phone.Running);
        }

        [Fact]
        public void Login_KeepsAValidUser_AndRefusesWrongOrEmptyInputOrADeadServer()
        {
            var phone = LogIn("ana", "ana2026");

            Assert.StartsWith("==== MainPage", phone.WaitFor("==== MainPage"));
            Assert.Equal(7, Settings.UserId);
            Assert.Equal("Ana Ruiz", Settings.UserName);
            Assert.Equal("ana", Settings.UserCode);
            // The stored password is a fixed 32-character hex value, not the text that was typed.
            Assert.Equal("17616f8c9511af78eea6e66aa7fd41fb", Settings.UserPassword);
            // The push token stored on the phone must have reached the server as the "di"
            // attribute of the first user element.
            Assert.Equal(Settings.FirebaseUserToken, (string)Server.Data.Elements("user").First().Attribute("di"));

            phone = LogIn("ana", "wrong");
            Assert.Contains("Access denied", phone.WaitFor("Access denied"));
            // Control 1 here is the alert's Ok button; dismissing the alert leaves the login page
            // in place.
            phone.Do("tap 1");
            Assert.StartsWith("==== LoginPage", phone.WaitFor("<Log in>"));

            // "type 1" with no text clears the user code, so tapping log in shows the empty-field
            // alert, which names the missing field.
            phone.Do("type 1");
            phone.Do("tap 3");
            Assert.Contains("empty fields:\n  User code\n[1] <Ok>", phone.WaitFor("empty fields"));
            // An ampersand in the user code must still produce a refused login, not a connection
            // error, when it travels inside the SOAP message.
            Assert.Contains("Access denied", LogIn("R&D", "x").WaitFor("Access denied"));

            // A freshly freed port has no listener, so every request fails to connect. The proxy
            // must be set back afterwards because later tests share it.
            WebRequest.DefaultWebProxy = new WebProxy($"http://127.0.0.1:{FreePort()}");
            Assert.Contains("Connection error", LogIn("ana", "ana2026").WaitFor("Connection error"));
            WebRequest.DefaultWebProxy = new WebProxy($"http://127.0.0.1:{Port}");
        }

        [Fact]
        public void Notifications_ListOpensADetail_AndBackReloadsTheList()
        {
            var phone = LogIn("ana", "ana2026");
            Assert.Contains("[3] Meeting moved | 2026-12-07 16:05", phone.WaitFor("Meeting moved"));

            phone.Do("tap 3");
            Assert.Contains("The Monday meeting moves to 11:00.", phone.WaitFor("==== NotificationPageDetail"));

            // Adds a notification to the first user's data on the server while the detail page is
            // open. It shows up only if going back fetches the list again.
            Server.Data.Elements("user").First().Add(XElement.Parse("<noti><id>9</id><ti>Later news</ti><me>m</me><fe>f</fe></noti>"));
            phone.Do("tap 1");
            Assert.StartsWith("==== MainPage", phone.WaitFor("Later news"));
        }

        [Fact]
        public void HeaderTap_ReturnsToLogin_WhereAnotherUserSeesOnlyTheirOwn()
        {
            var phone = LogIn("ana", "ana2026");
            phone.WaitFor("Welcome");
            // On the main page control 1 is the header, which leads back to login.
            phone.Do("tap 1");
            Assert.StartsWith("==== LoginPage", phone.WaitFor("==== LoginPage"));

            phone.Do("type 1 luis");
            phone.Do("type 2 luis2026");
            phone.Do("tap 3");
            var screen = phone.WaitFor("Invoice due");
            Assert.Contains("Invoice due", screen);
            // Luis's list must show his notification and none of Ana's.
            Assert.DoesNotContain("Welcome", screen);
        }

        [Fact]
        public async Task EcoSS_EchoesItsCodigo_SyncAndAsync()
        {
            // Calls the echo operation directly through the generated proxy, with no phone
            // involved.
            var proxy = new Proxy();
            Assert.Equal("<a>eco</a>", proxy.EcoSS("<a>eco</a>"));

            // The async call reports through the Completed event, so a TaskCompletionSource turns
            // that event into something the test can await.
            var answer = new TaskCompletionSource<string>();
            proxy.EcoSSCompleted += (sender, e) => answer.SetResult(e.Result);
            proxy.EcoSSAsync("eco async");
            Assert.Equal("eco async", await answer.Task);
        }

        [Fact]
        public void GetMD5_GivesTheLowercaseHexHash()
        {
            // The expected value is the standard MD5 digest of "abc", written as lowercase hex.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", new CryptographyService().GetMD5("abc"));
        }

        [Fact]
        public void XmlConvert_FallsBackToANewObject_OnEmptyOrMalformedInput()
        {
            // Null, truncated XML and non-XML input each yield a new object with default values
            // instead of an exception; serializing null yields an empty string.
            Assert.Equal(0, XmlConvert.DeserializeObject<ValidateUserResponse>(null).Result);
            Assert.Equal(0, XmlConvert.DeserializeObject<ValidateUserResponse>("<main><re>1").Result);
            Assert.Empty(XmlConvert.DeserializeObject<NotificationsResponse>("not xml").Notifications);
            Assert.Equal(string.Empty, XmlConvert.SerializeObject<ValidateUserResponse>(null));
        }

        [Fact]
        public void Settings_ReadDefaultsUntilStored_ThenKeepValuesInThePhonesFile()
        {
            // With the file gone, reads give defaults (0 and empty string). One assignment writes
            // a key=value line to the file at once.
            File.Delete(FileSettings.FilePath);
            Assert.Equal(0, Settings.UserId);
            Assert.Equal(string.Empty, Settings.UserName);

            Settings.UserId = 8;
            Assert.Contains("user_id_key=8", File.ReadAllText(FileSettings.FilePath));
            Assert.Equal(8, Settings.UserId);
        }
    }
}
