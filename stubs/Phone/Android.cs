// Stand-in for Xamarin.Android (Mono.Android): the Android types that the app's head uses, driven by
// the phone (Phone.cs) as Android drives an app: the [Application] class, then the launcher activity.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer
    }

    [AttributeUsage(AttributeTargets.Parameter)]
    public class GeneratedEnumAttribute : Attribute
    {
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Content
{
    public class Context
    {
    }

    public class Intent
    {
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        /// <summary>
        /// This stub gives fixed values, a 1080 × 1920 screen at density 3 (360 × 640 dp). On
        /// Android they come from the actual display.
        /// </summary>
        public int WidthPixels => 1080;
        public int HeightPixels => 1920;
        public float Density => 3.0f;
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public Util.DisplayMetrics DisplayMetrics { get; } = new Util.DisplayMetrics();
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Application : Context
    {
        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityStarted(Activity activity);
            void OnActivityStopped(Activity activity);
        }

        internal readonly List<IActivityLifecycleCallbacks> Callbacks = new List<IActivityLifecycleCallbacks>();

        /// <summary>
        /// This stub ignores the handle and ownership. In Xamarin.Android this constructor binds
        /// the managed object to its Java peer.
        /// </summary>
        public Application(IntPtr handle, JniHandleOwnership transfer)
        {
        }

        public virtual void OnCreate()
        {
        }

        public virtual void OnTerminate()
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => Callbacks.Add(callback);

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => Callbacks.Remove(callback);
    }

    public class Activity : Context
    {
        public Intent Intent { get; } = new Intent();

        public Content.Res.Resources Resources { get; } = new Content.Res.Resources();

        /// <summary>
        /// As on Android, the base call tells the lifecycle callbacks that the activity was created.
        /// </summary>
        protected virtual void OnCreate(Bundle savedInstanceState) => Phone.Phone.Current.Lifecycle(c => c.OnActivityCreated(this, savedInstanceState));

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        /// <summary>
        /// Create has no Android counterpart. The phone calls it to run OnCreate with a null
        /// bundle, as on a first launch.
        /// </summary>
        internal void Create() => OnCreate(null);
    }
}
