/*
 * Wraps the cross-platform settings store from Plugin.Settings in typed static properties, each
 * reading and writing one fixed key. Every getter falls back to a default when its key is absent,
 * and every setter adds or overwrites the stored value, so reads and writes go straight to the
 * platform store with no caching in this class.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace Galrenex.Helpers
{
    /// <summary>
    /// This is the Settings static class that can be used in your Core solution or in any
    /// of your client applications. All settings are laid out the same exact way with getters
    /// and setters. 
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Default for every string setting, so an unset key reads back as an empty string.
        /// </summary>
        private static readonly string SettingsDefault = string.Empty;

        private const string SettingsKey = "settings_key";
        private const string UserIdKey = "user_id_key";
        private const string UserNameKey = "username_key";
        private const string UserCodeKey = "user_code_key";
        private const string UserPasswordKey = "user_password_key";
        private const string FirebaseUserTokenKey = "firebase_user_token_key";



        /// <summary>
        /// Resolved on each access rather than stored, so every property uses whatever
        /// CrossSettings.Current returns at that moment.
        /// </summary>
        private static ISettings AppSettings => CrossSettings.Current;

        public static string GeneralSettings
        {
            get => AppSettings.GetValueOrDefault(SettingsKey, SettingsDefault);
            set => AppSettings.AddOrUpdateValue(SettingsKey, value);
        }

        public static int UserId
        {
            // Reads as zero when no user id has been stored.
            get => AppSettings.GetValueOrDefault(UserIdKey, 0);
            set => AppSettings.AddOrUpdateValue(UserIdKey, value);
        }

        public static string UserName
        {
            get => AppSettings.GetValueOrDefault(UserNameKey, SettingsDefault);
            set => AppSettings.AddOrUpdateValue(UserNameKey, value);
        }

        public static string UserCode
        {
            get => AppSettings.GetValueOrDefault(UserCodeKey, SettingsDefault);
            set => AppSettings.AddOrUpdateValue(UserCodeKey, value);
        }

        public static string UserPassword
        {
            get => AppSettings.GetValueOrDefault(UserPasswordKey, SettingsDefault);
            set => AppSettings.AddOrUpdateValue(UserPasswordKey, value);
        }

        public static string FirebaseUserToken
        {
            get => AppSettings.GetValueOrDefault(FirebaseUserTokenKey, SettingsDefault);
            set => AppSettings.AddOrUpdateValue(FirebaseUserTokenKey, value);
        }

    }
}
