/*
 * Starts the Android app. It sets the Forms layout resources, stores the screen size in dp on App,
 * initializes Xamarin.Forms and the dialog library, loads the shared App with a platform
 * initializer, and passes the launch intent to the push-notification manager. The nested
 * initializer builds the crypto and web-service objects into static fields and registers them in
 * the Unity container.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Unity;
using Unity.Lifetime;
using Prism.Unity;
using Plugin.Permissions;
using Plugin.FirebasePushNotification;

using Galrenex.Droid.Services;
using Galrenex.Services;

namespace Galrenex.Droid
{
    [Activity(Label = "Galrenex", Icon = "@drawable/logoapp", Theme = "@style/MyTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        private static CryptographyService cryptoService;
        private static IxsariaService_ASMX ixsariaService;
        protected override void OnCreate(Bundle bundle)
        {
            // Both layout resources are set before base.OnCreate so the base activity uses them
            // when it builds its views.
            TabLayoutResource = Resource.Layout.app_bar_main;

            ToolbarResource = Resource.Layout.toolbar;

            base.OnCreate(bundle);
            // For example, 1080 px at density 3.0 gives 360 dp, and 360 / 1.1 ≈ 327.3.
            App.ScreenWidth  = ConvertPixelsToDp(Resources.DisplayMetrics.WidthPixels)  / 1.1;
            App.ScreenHeight = ConvertPixelsToDp(Resources.DisplayMetrics.HeightPixels) / 1.1;

            Xamarin.Forms.Forms.Init(this, bundle);
            // The lambda is evaluated on demand, returning the current Forms context as an
            // activity.
            Acr.UserDialogs.UserDialogs.Init(() => (Android.App.Activity)(Xamarin.Forms.Forms.Context));

            // The App constructor is handed AndroidInitializer, whose RegisterTypes fills the
            // container.
            LoadApplication(new App(new AndroidInitializer()));

            FirebasePushNotificationManager.ProcessIntent(this.Intent, true);
        }
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Permission[] grantResults)
        {
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
        private int ConvertPixelsToDp(float pixelValue)
        {
            // The int cast truncates, so 1081 / 3.0 = 360.33 becomes 360.
            return (int)(pixelValue / Resources.DisplayMetrics.Density);
        }
        public class AndroidInitializer : IPlatformInitializer
        {
            public void RegisterTypes(IUnityContainer container)
            {
                cryptoService   = new CryptographyService();
                ixsariaService    = new IxsariaService_ASMX();

                MainApplication.EventAggregator = container.Resolve<Prism.Events.IEventAggregator>();
                // ExternallyControlledLifetimeManager means the container does not own or dispose
                // these instances.
                container.RegisterInstance<Acr.UserDialogs.IUserDialogs>(Acr.UserDialogs.UserDialogs.Instance, new ExternallyControlledLifetimeManager());
                container.RegisterInstance<ICryptographyService>(cryptoService, new ExternallyControlledLifetimeManager());
                container.RegisterInstance<IIxsariaService>(ixsariaService, new ExternallyControlledLifetimeManager());
                // The same object is registered under two interfaces, so both resolve to one
                // shared instance.
                container.RegisterInstance<IApiManager>(ixsariaService, new ExternallyControlledLifetimeManager());
            }
        }
    }
}
