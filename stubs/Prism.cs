// Stand-in for Prism (Prism.Core, Prism.Wpf and a container): bindable objects, commands,
// regions with navigation and a journal, and an application whose container hands on to
// Microsoft.Extensions.DependencyInjection.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

using Microsoft.Extensions.DependencyInjection;

using Prism.Ioc;
using Prism.Regions;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism")]
[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Regions")]

namespace Prism.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }
}

namespace Prism.Commands
{
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> _executeMethod;
        private readonly Func<T, bool> _canExecuteMethod;

        /// <summary>
        /// Unlike Prism, whose two-argument DelegateCommand constructors throw
        /// ArgumentNullException for a null delegate, this stub accepts a null canExecuteMethod and
        /// then treats the command as always executable.
        /// </summary>
        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod = null)
        {
            _executeMethod = executeMethod;
            _canExecuteMethod = canExecuteMethod;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => _canExecuteMethod == null || _canExecuteMethod((T)parameter);

        public void Execute(object parameter) => _executeMethod((T)parameter);

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    public class DelegateCommand : DelegateCommand<object>
    {
        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod = null)
            : base(parameter => executeMethod(), canExecuteMethod == null ? null : parameter => canExecuteMethod())
        {
        }
    }
}

namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
        void Register<TFrom, TTo>() where TFrom : class where TTo : class, TFrom;

        void Register<T>() where T : class;

        void RegisterSingleton<TFrom, TTo>() where TFrom : class where TTo : class, TFrom;

        void RegisterInstance<T>(T instance) where T : class;

        /// <summary>
        /// Registers the view under the name that a region navigates to.
        /// </summary>
        void RegisterForNavigation<TView>(string name) where TView : class;
    }

    public interface IContainerProvider
    {
        T Resolve<T>();

        object Resolve(Type type, string name);
    }

    internal class DependencyInjectionContainer : IContainerRegistry, IContainerProvider
    {
        private readonly ServiceCollection _services = new ServiceCollection();
        private IServiceProvider _provider;

        public void Register<TFrom, TTo>() where TFrom : class where TTo : class, TFrom => _services.AddTransient<TFrom, TTo>();

        public void Register<T>() where T : class => _services.AddTransient<T>();

        public void RegisterSingleton<TFrom, TTo>() where TFrom : class where TTo : class, TFrom => _services.AddSingleton<TFrom, TTo>();

        public void RegisterInstance<T>(T instance) where T : class => _services.AddSingleton(instance);

        public void RegisterForNavigation<TView>(string name) where TView : class => _services.AddKeyedTransient<object, TView>(name);

        public T Resolve<T>() => Provider.GetRequiredService<T>();

        public object Resolve(Type type, string name) => Provider.GetRequiredKeyedService(type, name);

        private IServiceProvider Provider => _provider ??= _services.BuildServiceProvider();
    }
}

namespace Prism
{
    public abstract class PrismApplication : Application
    {
        public IContainerProvider Container { get; private set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            var container = new DependencyInjectionContainer();
            container.RegisterInstance<IRegionManager>(new RegionManager());
            RegisterTypes(container);
            Container = container;
            MainWindow = CreateShell();
            OnInitialized();
        }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract Window CreateShell();

        /// <summary>
        /// Shows the shell.
        /// </summary>
        protected virtual void OnInitialized() => MainWindow.Show();
    }
}

namespace Prism.Regions
{
    public interface INavigationAware
    {
        void OnNavigatedTo(NavigationContext navigationContext);

        bool IsNavigationTarget(NavigationContext navigationContext);

        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    public class NavigationContext
    {
        public NavigationContext(IRegionNavigationService navigationService, Uri uri)
        {
            NavigationService = navigationService;
            Uri = uri;
        }

        public IRegionNavigationService NavigationService { get; }

        public Uri Uri { get; }
    }

    public class RegionNavigationEventArgs : EventArgs
    {
        public RegionNavigationEventArgs(NavigationContext navigationContext) => NavigationContext = navigationContext;

        public NavigationContext NavigationContext { get; }

        public Uri Uri => NavigationContext.Uri;
    }

    public interface IRegionNavigationJournalEntry
    {
        Uri Uri { get; }
    }

    public interface IRegionNavigationJournal
    {
        bool CanGoBack { get; }

        IRegionNavigationJournalEntry CurrentEntry { get; }

        void GoBack();
    }

    public interface IRegionNavigationService
    {
        event EventHandler<RegionNavigationEventArgs> Navigated;

        IRegionNavigationJournal Journal { get; }

        void RequestNavigate(string target);
    }

    public interface IRegion
    {
        string Name { get; }

        IRegionNavigationService NavigationService { get; }
    }

    public interface IRegionManager
    {
        IDictionary<string, IRegion> Regions { get; }
    }

    /// <summary>
    /// Holds the regions by name. The RegionName attached property makes a ContentControl a
    /// region of the application's region manager.
    /// </summary>
    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty =
            DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(OnRegionNameChanged));

        public static string GetRegionName(DependencyObject host) => (string)host.GetValue(RegionNameProperty);

        public static void SetRegionName(DependencyObject host, string name) => host.SetValue(RegionNameProperty, name);

        public IDictionary<string, IRegion> Regions { get; } = new Dictionary<string, IRegion>();

        private static void OnRegionNameChanged(DependencyObject host, DependencyPropertyChangedEventArgs e)
        {
            var container = ((PrismApplication)Application.Current).Container;
            var name = (string)e.NewValue;
            container.Resolve<IRegionManager>().Regions[name] = new Region(name, (ContentControl)host, container);
        }
    }

    /// <summary>
    /// Shows in its host the view registered under the target's name, keeping the views that
    /// their view models let it reuse.
    /// </summary>
    public class Region : IRegion, IRegionNavigationService, IRegionNavigationJournal
    {
        private readonly ContentControl _host;
        private readonly IContainerProvider _container;
        private readonly Dictionary<string, object> _views = new Dictionary<string, object>();
        private readonly List<IRegionNavigationJournalEntry> _entries = new List<IRegionNavigationJournalEntry>();
        private int _current = -1;

        public Region(string name, ContentControl host, IContainerProvider container)
        {
            Name = name;
            _host = host;
            _container = container;
        }

        public event EventHandler<RegionNavigationEventArgs> Navigated;

        public string Name { get; }

        public IRegionNavigationService NavigationService => this;

        public IRegionNavigationJournal Journal => this;

        public bool CanGoBack => _current > 0;

        public IRegionNavigationJournalEntry CurrentEntry => _current < 0 ? null : _entries[_current];

        public void RequestNavigate(string target)
        {
            var uri = new Uri(target, UriKind.Relative);
            Show(uri, () =>
            {
                _entries.RemoveRange(_current + 1, _entries.Count - _current - 1);
                _entries.Add(new JournalEntry(uri));
                _current++;
            });
        }

        /// <summary>
        /// With nothing behind the current entry, this stub indexes out of range and throws,
        /// whereas Prism's journal checks CanGoBack and does nothing.
        /// </summary>
        public void GoBack() => Show(_entries[_current - 1].Uri, () => _current--);

        private void Show(Uri uri, Action record)
        {
            var context = new NavigationContext(this, uri);
            ViewModelOf(_host.Content)?.OnNavigatedFrom(context);

            var name = uri.ToString();
            // This stub never reuses a cached view whose view model is not INavigationAware,
            // because null is not true, so it resolves a new view each time. Prism reuses such
            // views and asks IsNavigationTarget only of navigation-aware ones.
            if (!_views.TryGetValue(name, out var view) || ViewModelOf(view)?.IsNavigationTarget(context) != true)
            {
                // For a name with no registered view, this stub lets GetRequiredKeyedService throw
                // out of RequestNavigate. Prism instead catches the failure and reports it through
                // its NavigationFailed event and callback.
                view = _container.Resolve(typeof(object), name);
                _views[name] = view;
            }

            var viewModel = ViewModelOf(view);
            _host.Content = view;
            record();
            viewModel?.OnNavigatedTo(context);
            Navigated?.Invoke(this, new RegionNavigationEventArgs(context));
        }

        /// <summary>
        /// The view itself or the DataContext it sets; not one it inherits from its host.
        /// </summary>
        private static INavigationAware ViewModelOf(object view) =>
            view as INavigationAware ?? (view as FrameworkElement)?.ReadLocalValue(FrameworkElement.DataContextProperty) as INavigationAware;

        private class JournalEntry : IRegionNavigationJournalEntry
        {
            public JournalEntry(Uri uri) => Uri = uri;

            public Uri Uri { get; }
        }
    }
}
