/*
 * Builds view models by hand with a bare RegionManager instead of the container. It checks the
 * shell's first menu label and the setup list that navigation fills in.
 */
using System;
using System.Linq;

using Daltevia.ViewModels;
using DalteviaHub.Services;

using Prism.Regions;

using Xunit;

namespace Daltevia.Tests
{
    public class ViewModelTests
    {
        [Fact]
        public void MenuLabelsComeFromTheResources()
        {
            var shell = new ShellViewModel(new RegionManager());

            Assert.Equal("Principal", shell.MenuItems.First().Label);
        }

        [Fact]
        public void NavigatingToSetupListsTheSetupPagesAndSelectsStore()
        {
            var setup = new SetupViewModel(new SetupService(), new RegionManager());

            // The context has no navigation service, so OnNavigatedTo must fill SetupData and
            // Selected without one.
            setup.OnNavigatedTo(new NavigationContext(null, new Uri("Setup", UriKind.Relative)));

            Assert.Equal(new[] { "SetupStore", "SetupPrinter", "SetupOption" }, setup.SetupData.Select(s => s.PageKey));
            Assert.Same(setup.SetupData[0], setup.Selected);
        }
    }
}
