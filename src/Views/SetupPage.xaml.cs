using System.Windows.Controls;

using Daltevia.Behaviors;
using Daltevia.ViewModels;

namespace Daltevia.Views
{
    /// <summary>
    /// Attaches the list's behavior and runs the view model's commands on Loaded and Unloaded.
    /// </summary>
    public partial class SetupPage : UserControl
    {
        public SetupPage(SetupViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            new ListViewItemSelectionBehavior { Command = viewModel.ListviewInvokedCommand }.Attach(SetupList);
            Loaded += (sender, e) => viewModel.LoadedCommand.Execute(null);
            Unloaded += (sender, e) => viewModel.UnloadedCommand.Execute(null);
        }
    }
}
