/*
 * Drives the setup page. On navigation it fills SetupData with a fixed list of setup sections, and
 * selecting a section navigates the SetupRegion to that section's page. The region's navigation
 * service is only picked up when the view's Loaded command runs. Its Navigated event feeds the
 * result back into Selected, so the highlighted entry follows navigation started elsewhere. The
 * selection also feeds SelectedDetails and GetContentElements, which build one input control per
 * detail of the chosen section.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using DalteviaHub.Contracts.Services;
using Daltevia;
using DalteviaHub.Model;

using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;

namespace Daltevia.ViewModels
{
    public class SetupViewModel : BindableBase, INavigationAware
    {
        private readonly IRegionManager _regionManager;

        /// <summary>
        /// Null until LoadedCommand runs. Until then, RequestNavigate does nothing.
        /// </summary>
        private IRegionNavigationService _navigationService;

        private ICommand _listviewInvokedCommand;
        public ICommand ListviewInvokedCommand => _listviewInvokedCommand ??= new DelegateCommand(OnListviewInvoked);

        private ICommand _loadedCommand;
        public ICommand LoadedCommand => _loadedCommand ??= new DelegateCommand(OnLoaded);

        private ICommand _unloadedCommand;
        public ICommand UnloadedCommand => _unloadedCommand ??= new DelegateCommand(OnUnloaded);

        private readonly ISetupService _setupService;

        
        public ObservableCollection<PosSetup> SetupData { get; private set; } = new ObservableCollection<PosSetup>();

        public SetupViewModel(ISetupService setupService, IRegionManager regionManager)
        {
            _setupService = setupService;
            _regionManager = regionManager;
        }


        /// <summary>
        /// Clearing and refilling keeps the same collection instance that the view is bound to.
        /// Setting Selected to the first entry also requests navigation to its page.
        /// </summary>
        public async void OnNavigatedTo(NavigationContext navigationContext)
        {
            this.SetupData.Clear();
            foreach (var item in await InitPosSetupList())
            {
                this.SetupData.Add(item);
            }
            Selected = SetupData.First();
        }

        private async Task<IEnumerable<PosSetup>> InitPosSetupList()
        {
            // This only makes the method asynchronous. The list is built synchronously and always
            // holds three entries, so First above cannot fail.
            await Task.CompletedTask;
            return new List<PosSetup>()
            {
                new PosSetup(){Symbol='\uE10F',SetupName="Store",PageKey="SetupStore"},
                new PosSetup(){Symbol='\uE8DA',SetupName="Printer",PageKey="SetupPrinter"},
                new PosSetup(){Symbol='\uE133',SetupName="Option",PageKey="SetupOption"}
            };
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {         
        }

        /// <summary>
        /// Returning true makes Prism reuse this instance on every navigation to the view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        private void OnListviewInvoked()
        {
            if (Selected == null)
                return;

            RequestNavigate(Selected.PageKey);
        }

        /// <summary>
        /// Does nothing before the view has loaded, or when the region cannot navigate to target.
        /// </summary>
        private void RequestNavigate(string target)
        {
            if (_navigationService == null)
                return;

            if (_navigationService.CanNavigate(target))
            {
                _navigationService.RequestNavigate(target);
            }
        }
       
        private void OnLoaded()
        {
            // A region named SetupRegion must already be registered when the view loads, because
            // the region manager is looked up by that name.
            _navigationService = _regionManager.Regions["SetupRegion"].NavigationService;
            _navigationService.Navigated += OnNavigated;
        }

        private void OnUnloaded()
        {
            _navigationService.Navigated -= OnNavigated;
        }

        private void OnNavigated(object sender, RegionNavigationEventArgs e)
        {
            // Matches the navigated URI text against each PageKey. For example, navigating to
            // SetupPrinter selects the Printer entry. A URI that matches nothing leaves the
            // selection unchanged.
            PosSetup result = SetupData.OfType<PosSetup>().FirstOrDefault(i => e.Uri.ToString() == i.PageKey);
            if (result != null)
            {
                Selected = result;
            }            
        }

        private PosSetup _selected;
        public PosSetup Selected
        {
            get => _selected;
            set
            {
                // OnListviewInvoked runs after SetProperty whatever its result, so navigation is
                // requested on every set, even when the value is unchanged.
                SetProperty(ref _selected, value);
                OnListviewInvoked();
                
            }
        }

        public ICollection<PosSetupDetails> SelectedDetails
        {
            // Null whenever no section is selected.
            get => Selected == null ? null : Selected.SetupDetails;
        }


        /// <summary>
        /// Builds new controls on every read, one per detail and in detail order. A BOOLEAN detail
        /// gets a CheckBox, a DATABLE detail gets a DatePicker, and every other value type gets a
        /// TextBox. Returns null when nothing is selected.
        /// </summary>
        public ICollection<Object> GetContentElements
        {
            get
            {
                if (Selected == null)
                    return null;

                List<Object> objs = new List<Object>();
                foreach (var item in Selected.SetupDetails)
                {
                    switch (item.valueType)
                    {
                        case ValueFieldType.BOOLEAN:
                            objs.Add(new System.Windows.Controls.CheckBox());
                            break;
                        case ValueFieldType.DATABLE:
                            objs.Add(new System.Windows.Controls.DatePicker());
                            break;
                        default:
                            objs.Add(new System.Windows.Controls.TextBox());
                            break;
                    }
                }
                return objs;
            }
        }
    }
}
