// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android): Forms.Init, the
// platform services that Xamarin.Forms needs, and the activity that hands the app to the phone.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            Device.PlatformServices = new PhonePlatformServices();
            DependencyService.Register<ISystemResourcesProvider, PhonePlatformServices>();
        }
    }

    public class PhonePlatformServices : IPlatformServices, ISystemResourcesProvider
    {
        public bool IsInvokeRequired => SynchronizationContext.Current != Phone.Phone.Current;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => Phone.Phone.Current.Post(_ => action(), null);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        /// <summary>
        /// Every NamedSize gives 14 in this stub. Xamarin.Forms on Android returns a size that
        /// depends on the NamedSize asked for.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;

        public Color GetNamedColor(string name) => Color.Default;

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);

        public IResourceDictionary GetSystemResources() => new ResourceDictionary();

        public void QuitApplication() => Phone.Phone.Current.Leave();

        /// <summary>
        /// From here on, each member throws NotSupportedException in this stub, whereas on Android
        /// Device.StartTimer, Device.OpenUri and the other callers work.
        /// </summary>
        public Ticker CreateTicker() => throw new NotSupportedException();

        public string GetHash(string input) => throw new NotSupportedException();

        public string GetMD5Hash(string input) => throw new NotSupportedException();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        public void OpenUriAction(Uri uri) => throw new NotSupportedException();

        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        public static int TabLayoutResource { get; set; }

        public static int ToolbarResource { get; set; }

        protected void LoadApplication(Application application) => Phone.Phone.Current.Load(application);
    }
}
