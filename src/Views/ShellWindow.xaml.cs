using System.Windows;
using System.Windows.Input;

using Daltevia.ViewModels;

namespace Daltevia.Views
{
    /// <summary>
    /// Runs the view model's commands on Loaded, Unloaded and on a click on a menu item, once the
    /// list has selected it.
    /// </summary>
    public partial class ShellWindow : Window
    {
        private readonly ShellViewModel _viewModel;

        public ShellWindow(ShellViewModel viewModel)
        {
            InitializeComponent();
            DataContext = _viewModel = viewModel;
            Loaded += (sender, e) => viewModel.LoadedCommand.Execute(null);
            Unloaded += (sender, e) => viewModel.UnloadedCommand.Execute(null);
        }

        private void OnMenuItemInvoked(object sender, MouseButtonEventArgs e) =>
            _viewModel.MenuItemInvokedCommand.Execute(null);

        private void OnOptionsMenuItemInvoked(object sender, MouseButtonEventArgs e) =>
            _viewModel.OptionsMenuItemInvokedCommand.Execute(null);
    }
}
