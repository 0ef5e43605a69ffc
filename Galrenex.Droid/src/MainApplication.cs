/*
 * Sets up the Android application process: it registers itself for activity lifecycle callbacks,
 * wires the Firebase push notification events and then initializes the push manager. Token
 * refreshes are forwarded to shared code as a FirebaseTokenRefreshEvent through the static
 * EventAggregator. The lifecycle callbacks keep CrossCurrentActivity pointing at the most recently
 * created, started or resumed activity.
 */
using System;
using Android.App;
using Android.Runtime;
using Galrenex.Events;
using Plugin.CurrentActivity;
using Plugin.FirebasePushNotification;
using Prism.Events;

namespace Galrenex.Droid
{
    [Application]
    public class MainApplication : Application, Application.IActivityLifecycleCallbacks
    {
        /// <summary>
        /// Static so the platform-created application can reach it; until something assigns it,
        /// token refreshes are dropped by the null-conditional publish.
        /// </summary>
        public static IEventAggregator EventAggregator;

        /// <summary>
        /// Xamarin.Android needs this constructor to create the managed peer of a Java-created
        /// object.
        /// </summary>
        public MainApplication(IntPtr handle, JniHandleOwnership transer)
            : base(handle, transer)
        {

        }

        public override void OnCreate()
        {
            base.OnCreate();
            RegisterActivityLifecycleCallbacks(this);

            CrossFirebasePushNotification.Current.OnTokenRefresh += (source, e) =>
            {
                EventAggregator?.GetEvent<FirebaseTokenRefreshEvent>().Publish(e.Token);
            };

            CrossFirebasePushNotification.Current.OnNotificationReceived += (source, e) =>
            {

            };

            CrossFirebasePushNotification.Current.OnNotificationError += (source, e) =>
            {

            };

            // Called after the three handlers are attached.
            FirebasePushNotificationManager.Initialize(this, true);
        }

        public override void OnTerminate()
        {
            base.OnTerminate();
            // Removes the same callback instance registered in OnCreate.
            UnregisterActivityLifecycleCallbacks(this);
        }

        public void OnActivityCreated(Activity activity, Android.OS.Bundle savedInstanceState)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityDestroyed(Activity activity)
        {

        }

        public void OnActivityPaused(Activity activity)
        {

        }

        public void OnActivityResumed(Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivitySaveInstanceState(Activity activity, Android.OS.Bundle outState)
        {

        }

        public void OnActivityStarted(Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityStopped(Activity activity)
        {

        }
    }
}
