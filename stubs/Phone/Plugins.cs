// Stand-ins for the plugins that no registry serves: Acr.UserDialogs (the loading dialog, shown on
// the phone's screen), Xam.Plugins.Settings (kept in a file on the phone, so values survive a restart),
// Plugin.FirebasePushNotification (hands out a device token on the main thread after the start),
// Plugin.Permissions and Plugin.CurrentActivity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Plugin.Settings.Abstractions;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        void ShowLoading(string title = null);
        void HideLoading();
    }

    public class UserDialogs : IUserDialogs
    {
        /// <summary>
        /// The text of the loading dialog on screen, null while none shows.
        /// </summary>
        internal static string Loading;

        public static IUserDialogs Instance { get; private set; }

        public static void Init(Func<Activity> topActivityFactory) => Instance = new UserDialogs();

        public void ShowLoading(string title = null) => Loading = title ?? "Loading";

        public void HideLoading() => Loading = null;
    }
}

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);
        int GetValueOrDefault(string key, int defaultValue);
        bool AddOrUpdateValue(string key, string value);
        bool AddOrUpdateValue(string key, int value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new FileSettings();
    }

    /// <summary>
    /// A "key=value" line a setting.
    /// </summary>
    public class FileSettings : ISettings
    {
        public static readonly string FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.txt");

        private static Dictionary<string, string> Read() => File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(line => line.Split(new[] { '=' }, 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public string GetValueOrDefault(string key, string defaultValue) => Read().TryGetValue(key, out var value) ? value : defaultValue;

        public int GetValueOrDefault(string key, int defaultValue) => int.TryParse(GetValueOrDefault(key, null), out var value) ? value : defaultValue;

        public bool AddOrUpdateValue(string key, string value)
        {
            var settings = Read();
            settings[key] = value;
            File.WriteAllLines(FilePath, settings.Select(pair => $"{pair.Key}={pair.Value}"));
            return true;
        }

        public bool AddOrUpdateValue(string key, int value) => AddOrUpdateValue(key, value.ToString());
    }
}

namespace Plugin.FirebasePushNotification
{
    public class FirebasePushNotificationTokenEventArgs : EventArgs
    {
        public string Token { get; }

        public FirebasePushNotificationTokenEventArgs(string token) => Token = token;
    }

    public static class CrossFirebasePushNotification
    {
        public static FirebasePushNotificationManager Current { get; } = new FirebasePushNotificationManager();
    }

    public class FirebasePushNotificationManager
    {
        public event EventHandler<FirebasePushNotificationTokenEventArgs> OnTokenRefresh;
        public event EventHandler OnNotificationReceived;
        public event EventHandler OnNotificationError;

        /// <summary>
        /// Asks for a new device token; it arrives later on the main thread.
        /// </summary>
        public static void Initialize(Context context, bool resetToken)
        {
            var token = Guid.NewGuid().ToString("N");
            var manager = CrossFirebasePushNotification.Current;
            SynchronizationContext.Current.Post(_ => manager.OnTokenRefresh?.Invoke(manager, new FirebasePushNotificationTokenEventArgs(token)), null);
        }

        /// <summary>
        /// The phone's launch intent carries no notification.
        /// </summary>
        public static void ProcessIntent(Intent intent, bool enableDelayedResponse)
        {
        }
    }
}

namespace Plugin.Permissions
{
    public class PermissionsImplementation
    {
        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();

        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }
}

namespace Plugin.CurrentActivity
{
    public class CrossCurrentActivity
    {
        public static CrossCurrentActivity Current { get; } = new CrossCurrentActivity();

        public Activity Activity { get; set; }
    }
}
