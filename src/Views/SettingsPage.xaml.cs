/*
 * Code-behind of the settings page; its bindings read the SettingsViewModel the container injects.
 */
using System.Windows.Controls;

using Daltevia.ViewModels;

namespace Daltevia.Views
{
    public partial class SettingsPage : UserControl
    {
        public SettingsPage(SettingsViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
