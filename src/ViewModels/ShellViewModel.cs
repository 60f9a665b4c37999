/*
 * Runs the main window. It drives MainRegion navigation from two hamburger menus and keeps their
 * selection in step with navigation. On load it also sets up the point-of-sale network. OnLoaded
 * fetches the region's navigation service, selects the first menu item, and sets the hub port and
 * POS info before running MainServerProcess. For a new store, MainServerProcess asks whether this
 * machine is the main POS, records the answer, and may rename the machine and offer a reboot. When
 * ServerHelper.IS_MAIN is set this instance hosts the SignalR hub, and every instance then
 * connects to the hub by host name. OnUnloaded unhooks navigation, removes both regions and stops
 * the hub host.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

using MahApps.Metro.Controls;

using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

using Daltevia.GLOBAL;
using Daltevia.Helpers;
using Daltevia.Views;

using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using DalteviaHub;
using DalteviaHub.Model;

namespace Daltevia.ViewModels
{
    public class ShellViewModel : BindableBase
    {
        private readonly IRegionManager _regionManager;

        private IRegionNavigationService _navigationService;

        private HamburgerMenuItem _selectedMenuItem;
        public HamburgerMenuItem SelectedMenuItem
        {
            get { return _selectedMenuItem; }
            set { SetProperty(ref _selectedMenuItem, value); }
        }

        private HamburgerMenuItem _selectedOptionsMenuItem;
        public HamburgerMenuItem SelectedOptionsMenuItem
        {
            get { return _selectedOptionsMenuItem; }
            set { SetProperty(ref _selectedOptionsMenuItem, value); }
        }

        /// <summary>
        /// Each Tag is the navigation target passed to the region. OnNavigated matches navigated
        /// URIs against these tags.
        /// </summary>
        public ObservableCollection<HamburgerMenuItem> MenuItems { get; } = new ObservableCollection<HamburgerMenuItem>()
        {
            new HamburgerMenuGlyphItem() {Label = Properties.Resources.ShellMainPage, Glyph = "\uE80F", Tag = "Main"},
            new HamburgerMenuGlyphItem() {Label = Properties.Resources.ShellSalesPage, Glyph = "\uE8FC", Tag = "Sales"},
            new HamburgerMenuGlyphItem() {Label = Properties.Resources.ShellSetupPage, Glyph = "\uE713", Tag = "Setup"}

        };

        public ObservableCollection<HamburgerMenuItem> OptionMenuItems { get; } = new ObservableCollection<HamburgerMenuItem>()
        {
            new HamburgerMenuGlyphItem() {Label = Properties.Resources.ShellSettingsPage, Glyph = "\uE897", Tag = "Settings"}
        };


        private DelegateCommand _goBackCommand;
        /// <summary>
        /// CanGoBack is only re-evaluated when OnNavigated calls RaiseCanExecuteChanged.
        /// </summary>
        public DelegateCommand GoBackCommand => _goBackCommand ??= new DelegateCommand(OnGoBack, CanGoBack);

        private ICommand _loadedCommand;
        public ICommand LoadedCommand => _loadedCommand ??= new DelegateCommand(OnLoaded);

        private ICommand _unloadedCommand;
        public ICommand UnloadedCommand => _unloadedCommand ??= new DelegateCommand(OnUnloaded);

        private ICommand _menuItemInvokedCommand;
        public ICommand MenuItemInvokedCommand => _menuItemInvokedCommand ??= new DelegateCommand(OnMenuItemInvoked);

        private ICommand _optionsMenuItemInvokedCommand;
        public ICommand OptionsMenuItemInvokedCommand => _optionsMenuItemInvokedCommand ??= new DelegateCommand(OnOptionsMenuItemInvoked);

        /// <summary>
        /// Web host for the hub. It is only created when ServerHelper.IS_MAIN is set.
        /// </summary>
        IHost _host;

        public ShellViewModel(IRegionManager regionManager)
        {
            _regionManager = regionManager;            
        }

        private void OnLoaded()
        {
            _navigationService = _regionManager.Regions["MainRegion"].NavigationService;
            _navigationService.Navigated += OnNavigated;
            // initConfig must run before MainServerProcess, because both the hub host and the
            // client URL read VARS.HUB_PORT.
            SelectedMenuItem = MenuItems.First();
            initConfig(); 
            MainServerProcess();
        }
        private void MainServerProcess()
        {
            //check is new user:
            if (StoreDB.Instance.isNew)
            {
                // For a new store, fills ItemData.Items with fourteen entries named test1 to
                // test14.
                ItemData.Items = new List<Item>{
                    new Item{ Name="test1"},
                    new Item{ Name="test2"},
                    new Item{ Name="test3"},
                    new Item{ Name="test4"},
                    new Item{ Name="test5"},
                    new Item{ Name="test6"},
                    new Item{ Name="test7"},
                    new Item{ Name="test8"},
                    new Item{ Name="test9"},
                    new Item{ Name="test10"},
                    new Item{ Name="test11"},
                    new Item{ Name="test12"},
                    new Item{ Name="test13"},
                    new Item{ Name="test14"}
                };

                // The answer is passed to ServerHelper.SavePosInfo as true for the main POS and
                // false otherwise.
                if (MessageBox.Show("Is this Main POS?", "Important", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    ServerHelper.SavePosInfo(true);
                    NetworkHelper.OpenPortAsync();

                    //check Machinename & suggest for change:
                    if (Dns.GetHostName() != "MainDaltevia")
                    {
                        // The client connection below always targets the host name MainDaltevia,
                        // so the main POS takes that name. Renaming requires a reboot, and
                        // shutdown.exe with -r -t 0 restarts the machine at once.
                        NetworkHelper.SetMachineName("MainDaltevia");
                        if (MessageBoxResult.Yes == MessageBox.Show("Reboot required!\n Do you want to reboot now?", "system rebooting requred", MessageBoxButton.YesNo))
                        {
                            System.Diagnostics.Process.Start("shutdown.exe", "-r -t 0");
                        }
                    }
                }
                else
                {
                    ServerHelper.SavePosInfo(false);

                    if (Dns.GetHostName() == "MainDaltevia")
                    {
                        // A machine that is not the main POS gives up the MainDaltevia name, so
                        // the hub address no longer resolves to it.
                        NetworkHelper.SetMachineName("ClientDaltevia");
                        if (MessageBoxResult.Yes == MessageBox.Show("Reboot required!\n Do you want to reboot now?", "system rebooting requred", MessageBoxButton.YesNo))
                        {
                            System.Diagnostics.Process.Start("shutdown.exe", "-r -t 0");
                        }
                    }
                }
            }

            // startHub contains no await, so on the main POS the host has started, or given up,
            // before the client connection below is built.
            MainCheckAndStart();

            // The URL is built after MainCheckAndStart, so it picks up any port that startHub's
            // retries raised. For example, if 5031 fails and 5032 binds, this instance connects on
            // 5032.
            DalteviaChannel = new HubConnectionBuilder()
                .WithUrl($"http://MainDaltevia:{VARS.HUB_PORT}/posHub")
                .Build();

            DalteviaChannel.On<string>("ReceiveItems", (items) =>
            {
            });

            // After the connection closes, waits a random whole number of seconds from 0 to 4
            // (Next excludes its upper bound of 5), then starts the connection again.
            DalteviaChannel.Closed += async (error) =>
            {
                await Task.Delay(new Random().Next(0, 5) * 1000);
                await DalteviaChannel.StartAsync();
            };
            DalteviaChannel.Reconnecting += error =>
            {
                return Task.CompletedTask;
            };

            DalteviaChannel.Reconnected += connectionId =>
            {
                return Task.CompletedTask;
            };

            // Not awaited, so OnLoaded returns while the connection is still being established.
            DalteviaChannel.StartAsync();
        }

        private void initConfig()
        {
            // Starting port for the hub. startHub may raise it if binding fails.
            VARS.HUB_PORT = 5031;
            VARS.posInfo = PosData.posInfo;
        }
        private void MainCheckAndStart()
        {
            if (ServerHelper.IS_MAIN) startHub();      //start POB HUB Main Server
        }

        /// <summary>
        /// Disposes any previous host, then builds a web host that runs the hub's Startup on this
        /// machine's host name at VARS.HUB_PORT. An IOException moves to the next port and retries
        /// recursively, and a successful start resets the counter. Starting from 5031, ports 5031
        /// to 5042 are tried. The failure at 5042 finds the counter at 11, which is above 10, so a
        /// message is shown instead of another retry.
        /// </summary>
        private async void startHub()
        {
            //---- Start HUB In Application START
            try
            {
                // Disposing first means a retry replaces the host left by the failed attempt.
                _host?.Dispose();
                _host = Host.CreateDefaultBuilder().ConfigureWebHostDefaults(webBuilder =>
                {
                    webBuilder.UseStartup<DalteviaHub.Startup>().UseUrls($"http://{Dns.GetHostName()}:{VARS.HUB_PORT}");
                }).
                ConfigureServices(services =>
                {
                   // Registers ShellWindow as transient in the host's own service container.
                   services.AddTransient<ShellWindow>();
                    
                    
                }).Build();

                _host.Start();
                err_count_startHub = 0;
            }
            catch (System.IO.IOException)
            {
                if (err_count_startHub > 10)
                {
                    MessageBox.Show("Can not start hub Server:Port in used");
                }
                else
                {
                    VARS.HUB_PORT++;  //port inuse
                    err_count_startHub++;
                    startHub();
                }

            }


        }

        /// <summary>
        /// Acts only on the main POS. It waits for the host to stop, ignores any error from
        /// stopping, and disposes the host either way.
        /// </summary>
        private void DisposeHost()
        {
            if (ServerHelper.IS_MAIN)
            {
                try
                {
                    _host?.StopAsync().Wait();
                }
                catch (Exception)
                {}
                finally
                {
                    _host?.Dispose();
                }
            }
        }

        /// <summary>
        /// SetupRegion is used by the setup page's view, but it is removed here along with
        /// MainRegion.
        /// </summary>
        private void OnUnloaded()
        {
            _navigationService.Navigated -= OnNavigated;
            _regionManager.Regions.Remove("MainRegion");
            _regionManager.Regions.Remove("SetupRegion");
            //Kill Hub Started        
            DisposeHost();

        }

        private int err_count_startHub;

        /// <summary>
        /// Static, so one connection is shared by all instances of this class and is replaced on
        /// each MainServerProcess run.
        /// </summary>
        private static HubConnection DalteviaChannel;

        private bool CanGoBack() =>
            _navigationService != null && _navigationService.Journal.CanGoBack;

        private void OnGoBack() =>
            _navigationService.Journal.GoBack();

        /// <summary>
        /// A menu item with no Tag passes null as the target.
        /// </summary>
        private void OnMenuItemInvoked() =>
            RequestNavigate(SelectedMenuItem.Tag?.ToString());

        private void OnOptionsMenuItemInvoked() =>
            RequestNavigate(SelectedOptionsMenuItem.Tag?.ToString());

        private void RequestNavigate(string target)
        {
            // Unlike the setup page, this has no null check, so it relies on OnLoaded having set
            // the navigation service.
            if (_navigationService.CanNavigate(target))
            {
                _navigationService.RequestNavigate(target);
            }
        }

  
        private void OnNavigated(object sender, RegionNavigationEventArgs e)
        {
            // Looks in the main menu first, then in the options menu. For example, navigating to
            // Settings selects that options entry. A URI matching neither menu sets the options
            // selection to null and leaves SelectedMenuItem unchanged.
            HamburgerMenuItem result = MenuItems.OfType<HamburgerMenuItem>().FirstOrDefault(i => e.Uri.ToString() == i.Tag?.ToString());
            if (result != null)
            {
                SelectedMenuItem = result;
            }
            else
            {
                result = OptionMenuItems.OfType<HamburgerMenuItem>().FirstOrDefault(i => e.Uri.ToString() == i.Tag?.ToString());
                SelectedOptionsMenuItem = result;
            }

            // Navigation changes the journal, so the back command re-checks CanGoBack.
            GoBackCommand.RaiseCanExecuteChanged();
        }
    }
}
