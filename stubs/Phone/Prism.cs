// Stand-in for Prism (Prism.Core, Prism.Forms, Prism.Unity): the members that Galrenex calls. Pages are
// registered by name; a page's view model is found by name (Views.XPage -> ViewModels.XPageViewModel)
// and gets a navigation service bound to that page.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Xamarin.Forms;

namespace Prism.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}

namespace Prism.Commands
{
    public class DelegateCommand : ICommand
    {
        private readonly Action _executeMethod;

        public DelegateCommand(Action executeMethod) => _executeMethod = executeMethod;

        /// <summary>
        /// Handlers are discarded, so nothing is ever notified, unlike Prism, whose DelegateCommand
        /// keeps them and raises the event on RaiseCanExecuteChanged.
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        public void Execute() => _executeMethod();

        void ICommand.Execute(object parameter) => Execute();
    }
}

namespace Prism.Events
{
    public interface IEventAggregator
    {
        TEvent GetEvent<TEvent>() where TEvent : new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, object> _events = new Dictionary<Type, object>();

        public TEvent GetEvent<TEvent>() where TEvent : new()
        {
            if (!_events.TryGetValue(typeof(TEvent), out var pubSubEvent))
            {
                _events[typeof(TEvent)] = pubSubEvent = new TEvent();
            }
            return (TEvent)pubSubEvent;
        }
    }

    public class PubSubEvent<TPayload>
    {
        private readonly List<Action<TPayload>> _subscribers = new List<Action<TPayload>>();

        /// <summary>
        /// Keeps a strong reference to every action and returns nothing, unlike Prism, whose
        /// Subscribe holds weak references by default and returns a SubscriptionToken.
        /// </summary>
        public void Subscribe(Action<TPayload> action) => _subscribers.Add(action);

        public void Publish(TPayload payload) => _subscribers.ToList().ForEach(action => action(payload));
    }
}

namespace Prism.Navigation
{
    public class NavigationParameters : Dictionary<string, object>
    {
    }

    public interface INavigatingAware
    {
        void OnNavigatingTo(NavigationParameters parameters);
    }

    public interface INavigationService
    {
        Task NavigateAsync(string name, NavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);
        Task GoBackAsync(NavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);
    }
}

namespace Prism.Services
{
    public interface IPageDialogService
    {
        Task DisplayAlertAsync(string title, string message, string cancelButton);
    }

    public class PageDialogService : IPageDialogService
    {
        public Task DisplayAlertAsync(string title, string message, string cancelButton) => Application.Current.MainPage.DisplayAlert(title, message, cancelButton);
    }
}

namespace Prism.Unity
{
    public interface IPlatformInitializer
    {
        void RegisterTypes(IUnityContainer container);
    }

    public static class PrismUnityExtensions
    {
        public static IUnityContainer RegisterTypeForNavigation<TView>(this IUnityContainer container) where TView : Page
            => container.RegisterType<object, TView>(typeof(TView).Name);
    }

    public abstract class PrismApplication : Application
    {
        public IUnityContainer Container { get; } = new UnityContainer();

        protected INavigationService NavigationService { get; }

        protected PrismApplication(IPlatformInitializer initializer = null)
        {
            Container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IPageDialogService, PageDialogService>();
            NavigationService = new UnityPageNavigationService(Container, null);
            RegisterTypes();
            initializer?.RegisterTypes(Container);
            OnInitialized();
        }

        protected abstract void RegisterTypes();

        protected abstract void OnInitialized();
    }

    /// <summary>
    /// Navigates from the page it is bound to: an absolute uri, or a start from no page, makes the new
    /// page the application's root; a relative one pushes it modally over the bound page, as no page
    /// here is inside a NavigationPage.
    /// </summary>
    public class UnityPageNavigationService : INavigationService
    {
        private readonly IUnityContainer _container;
        private readonly Page _page;

        public UnityPageNavigationService(IUnityContainer container, Page page)
        {
            _container = container;
            _page = page;
        }

        public Task NavigateAsync(string name, NavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            // Only the last segment of the name is resolved and useModalNavigation is ignored,
            // unlike Prism, which builds a page for each segment and honours the modal flag.
            var page = (Page)_container.Resolve<object>(name.Split('/').Last());
            var viewModelType = page.GetType().Assembly.GetType(page.GetType().FullName.Replace(".Views.", ".ViewModels.") + "ViewModel");
            page.BindingContext = _container.Resolve(viewModelType, new DependencyOverride<INavigationService>(new UnityPageNavigationService(_container, page)));
            (page.BindingContext as INavigatingAware)?.OnNavigatingTo(parameters ?? new NavigationParameters());
            if (_page == null || new Uri(name, UriKind.RelativeOrAbsolute).IsAbsoluteUri)
            {
                Application.Current.MainPage = page;
                return Task.CompletedTask;
            }
            return _page.Navigation.PushModalAsync(page, animated);
        }

        /// <summary>
        /// The parameters are ignored here, unlike Prism, which passes them to the page that is
        /// returned to.
        /// </summary>
        public Task GoBackAsync(NavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
            => useModalNavigation == false ? _page.Navigation.PopAsync(animated) : _page.Navigation.PopModalAsync(animated);
    }
}
