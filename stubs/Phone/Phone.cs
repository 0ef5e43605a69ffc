// The phone: a stand-in for the Android device that runs the app. It has a main thread with a
// SynchronizationContext, starts the app assembly as Android does (the [Application] class, then the
// [Activity(MainLauncher = true)] one), shows the page on top and prints it whenever it changes, shows
// alerts and the loading dialog, and takes typed touches: `type N text`, `tap N` and `back`.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Acr.UserDialogs;
using Android.App;
using Android.Runtime;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Application = Xamarin.Forms.Application;

namespace Phone
{
    public class Phone : SynchronizationContext
    {
        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private readonly List<object> _targets = new List<object>();
        private Android.App.Application _application;
        private Activity _activity;
        private Application _app;
        private Page _shownPage;
        private AlertArguments _alert;

        public static new Phone Current { get; private set; }

        public Thread MainThread { get; }

        /// <summary>
        /// What the screen shows, as it was last printed.
        /// </summary>
        public string Screen { get; private set; } = string.Empty;

        public bool Running { get; private set; } = true;

        private Phone()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) => _alert = alert);
            MainThread = new Thread(Loop) { IsBackground = true };
            MainThread.Start();
        }

        /// <summary>
        /// Usage: Phone.exe APP.dll; the touches come from standard input, whose end switches the phone off.
        /// </summary>
        public static void Main(string[] args)
        {
            var phone = Start(Assembly.LoadFrom(args[0]));
            new Thread(() =>
            {
                string command;
                while ((command = Console.ReadLine()) != null)
                    phone.Do(command);
                phone.Post(_ => phone.Leave(), null);
            }) { IsBackground = true }.Start();
            phone.MainThread.Join();
        }

        /// <summary>
        /// Launches the app; one runs at a time, so an app still running is closed first.
        /// </summary>
        public static Phone Start(Assembly appAssembly)
        {
            var previous = Current;
            previous?.Post(_ => previous.Leave(), null);
            previous?.MainThread.Join(10000);
            var phone = Current = new Phone();
            phone.Post(_ => phone.Launch(appAssembly), null);
            return phone;
        }

        public override void Post(SendOrPostCallback callback, object state) => _queue.Add(() => callback(state));

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>
        /// Runs one touch on the main thread and returns once it has been handled.
        /// </summary>
        public void Do(string command)
        {
            var done = new ManualResetEventSlim();
            Post(_ =>
            {
                Touch(command);
                done.Set();
            }, null);
            done.Wait(10000);
        }

        /// <summary>
        /// Waits up to ten seconds for the screen to show the text, and returns the screen.
        /// </summary>
        public string WaitFor(string text)
        {
            SpinWait.SpinUntil(() => Screen.Contains(text), 10000);
            return Screen;
        }

        internal void Load(Application app) => _app = app;

        internal void Lifecycle(Action<Android.App.Application.IActivityLifecycleCallbacks> callback) => _application.Callbacks.ForEach(callback);

        /// <summary>
        /// The activity ends and the phone goes back to its home screen.
        /// </summary>
        internal void Leave()
        {
            Lifecycle(c =>
            {
                c.OnActivityPaused(_activity);
                c.OnActivityStopped(_activity);
                c.OnActivityDestroyed(_activity);
            });
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            Running = false;
            Console.WriteLine("(the app is closed)");
        }

        private void Launch(Assembly appAssembly)
        {
            var types = appAssembly.GetTypes();
            _application = (Android.App.Application)Activator.CreateInstance(types.Single(t => t.IsDefined(typeof(ApplicationAttribute))), IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            _application.OnCreate();
            _activity = (Activity)Activator.CreateInstance(types.Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
            _activity.Create();
            Lifecycle(c =>
            {
                c.OnActivityStarted(_activity);
                c.OnActivityResumed(_activity);
            });
        }

        private void Loop()
        {
            SetSynchronizationContext(this);
            while (Running)
            {
                try
                {
                    if (_queue.TryTake(out var action, 50))
                        action();
                    if (_app?.MainPage != null)
                        Refresh();
                }
                catch (Exception e)
                {
                    Console.WriteLine($"(the app stopped: {e})");
                    Leave();
                }
            }
        }

        private void Touch(string command)
        {
            var words = command.Split(new[] { ' ' }, 3);
            var target = words.Length > 1 && int.TryParse(words[1], out var number) && number > 0 && number <= _targets.Count ? _targets[number - 1] : null;
            if (words[0] == "type" && target is Entry entry)
                entry.Text = words.Length > 2 ? words[2] : string.Empty;
            else if (words[0] == "tap" && target is Action tap)
                tap();
            else if (words[0] == "back" && _alert != null)
                Answer(false);
            else if (words[0] == "back" && !_shownPage.SendBackButtonPressed())
                Leave();
            else if (words[0] != "back")
                Console.WriteLine($"(no such touch: {command}; the touches: type N text, tap N, back)");
        }

        private void Answer(bool accepted)
        {
            var alert = _alert;
            _alert = null;
            alert.SetResult(accepted);
        }

        /// <summary>
        /// Shows the page on top, sending it Appearing as it comes up, and prints the screen when it changed.
        /// </summary>
        private void Refresh()
        {
            var pages = new[] { _app.MainPage }.Concat(_app.MainPage.Navigation.ModalStack).ToList();
            pages.ForEach(page => ((IVisualElementController)page).IsPlatformEnabled = true);
            if (pages.Last() != _shownPage)
            {
                (_shownPage as IPageController)?.SendDisappearing();
                _shownPage = pages.Last();
                ((IPageController)_shownPage).SendAppearing();
            }
            var screen = Render(_shownPage);
            if (screen != Screen)
                Console.Write(Screen = screen);
        }

        private string Render(Page page)
        {
            _targets.Clear();
            var screen = new StringBuilder($"==== {page.GetType().Name} ====\n");
            if (_alert != null)
            {
                screen.AppendLine($"| {_alert.Title}\n| {_alert.Message}");
                if (_alert.Accept != null)
                    Add(screen, new Action(() => Answer(true)), $"<{_alert.Accept}>");
                Add(screen, new Action(() => Answer(false)), $"<{_alert.Cancel}>");
                return screen.ToString();
            }
            foreach (var element in ((IElementController)page).Descendants())
            {
                switch (element)
                {
                    case Entry entry:
                        Add(screen, entry, $"{entry.Placeholder}: {(entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text)}");
                        break;
                    case Button button:
                        Add(screen, new Action(((IButtonController)button).SendClicked), $"<{button.Text}>");
                        break;
                    case View view when view.GestureRecognizers.Count > 0:
                        Add(screen, new Action(() => view.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(view)), (view as Label)?.Text ?? view.GetType().Name);
                        break;
                    case Label label:
                        screen.AppendLine(label.Text);
                        break;
                    case ListView list:
                        var cells = list.TemplatedItems.OfType<TextCell>().ToList();
                        cells.ForEach(cell => Add(screen, new Action(() => list.NotifyRowTapped(cells.IndexOf(cell), null)), $"{cell.Text} | {cell.Detail}"));
                        break;
                }
            }
            if (UserDialogs.Loading != null)
                screen.AppendLine($"({UserDialogs.Loading})");
            return screen.ToString();
        }

        private void Add(StringBuilder screen, object target, string text)
        {
            _targets.Add(target);
            screen.AppendLine($"[{_targets.Count}] {text}");
        }
    }
}
