/*
 * Wires the desktop terminal together. RegisterTypes maps the service contracts, the configuration
 * and the pages, and the shell window is resolved from that container. OnInitialized then restores
 * the saved properties, applies the theme and opens the Main page in the shell's Main region
 * before the base class finishes start-up. At exit the properties are written back.
 */
using System;
using System.Windows;

using Daltevia.Constants;
using Daltevia.Contracts.Services;
using Daltevia.Core.Contracts.Services;
using Daltevia.Core.Services;
using Daltevia.Models;
using Daltevia.Services;
using Daltevia.ViewModels;
using Daltevia.Views;
using DalteviaHub.Contracts.Services;
using DalteviaHub.Services;

using Microsoft.Extensions.Configuration;

using Prism;
using Prism.Ioc;
using Prism.Regions;

namespace Daltevia
{
    /// <summary>
    /// Registers the services and pages, shows the shell on the main page, restores the saved
    /// properties and the theme at start and saves the properties at exit.
    /// </summary>
    public partial class App : PrismApplication
    {
        protected override Window CreateShell() => Container.Resolve<ShellWindow>();

        protected override void OnInitialized()
        {
            Container.Resolve<IPersistAndRestoreService>().RestoreData();
            // InitializeTheme reads App.Current.Properties["Theme"] and falls back to Default when
            // that entry is missing or does not parse, so whatever the restore puts there must
            // already be in place.
            Container.Resolve<IThemeSelectorService>().InitializeTheme();
            // The lookup fails unless the shell has already registered a region under
            // Regions.Main. The page is then found by its key among the navigation registrations
            // below.
            Container.Resolve<IRegionManager>().Regions[Regions.Main].NavigationService.RequestNavigate(PageKeys.Main);
            base.OnInitialized();
        }

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Register gives transient registrations, so each Resolve builds a new instance, as
            // the two separate resolves of IPersistAndRestoreService do.
            containerRegistry.Register<IFileService, FileService>();
            containerRegistry.Register<IApplicationInfoService, ApplicationInfoService>();
            containerRegistry.Register<ISystemService, SystemService>();
            containerRegistry.Register<IPersistAndRestoreService, PersistAndRestoreService>();
            containerRegistry.Register<IThemeSelectorService, ThemeSelectorService>();
            containerRegistry.Register<ISetupService, SetupService>();
            // appsettings.json is read once from the program's base directory and is not optional,
            // so a missing file stops start-up. The section named AppConfig is bound, and that one
            // object goes to every consumer.
            containerRegistry.RegisterInstance(new ConfigurationBuilder()
                .SetBasePath(AppContext.BaseDirectory)
                .AddJsonFile("appsettings.json")
                .Build()
                .GetSection(nameof(AppConfig))
                .Get<AppConfig>());

            containerRegistry.Register<ShellWindow>();
            containerRegistry.Register<ShellViewModel>();
            containerRegistry.Register<SetupViewModel>();
            containerRegistry.Register<SettingsViewModel>();
            containerRegistry.RegisterForNavigation<MainPage>(PageKeys.Main);
            containerRegistry.RegisterForNavigation<SalesPage>(PageKeys.Sales);
            containerRegistry.RegisterForNavigation<SetupPage>(PageKeys.Setup);
            containerRegistry.RegisterForNavigation<SettingsPage>(PageKeys.Settings);
            containerRegistry.RegisterForNavigation<SetupStorePage>(PageKeys.SetupStore);
            containerRegistry.RegisterForNavigation<SetupPrinterPage>(PageKeys.SetupPrinter);
            containerRegistry.RegisterForNavigation<SetupOptionPage>(PageKeys.SetupOption);
        }

        private void OnExit(object sender, ExitEventArgs e)
        {
            Container.Resolve<IPersistAndRestoreService>().PersistData();
        }
    }
}
