/*
 * Backs the settings page. It starts from the theme the selector service reports. The theme
 * command updates the bound Theme and applies it through the service, while the other command
 * opens the configured privacy statement in a browser.
 */
using System;
using System.Windows.Input;

using Daltevia.Contracts.Services;
using Daltevia.Models;

using Prism.Commands;
using Prism.Mvvm;

namespace Daltevia.ViewModels
{
    /// <summary>
    /// Chooses the theme, shows the version and opens the privacy statement.
    /// </summary>
    public class SettingsViewModel : BindableBase
    {
        private readonly AppConfig _appConfig;
        private readonly IThemeSelectorService _themeSelectorService;
        private readonly ISystemService _systemService;

        private AppTheme _theme;
        public AppTheme Theme
        {
            get { return _theme; }
            set { SetProperty(ref _theme, value); }
        }

        public string VersionDescription { get; }

        private ICommand _setThemeCommand;
        /// <summary>
        /// Created on first read and reused afterwards.
        /// </summary>
        public ICommand SetThemeCommand => _setThemeCommand ??= new DelegateCommand<string>(OnSetTheme);

        private ICommand _privacyStatementCommand;
        public ICommand PrivacyStatementCommand => _privacyStatementCommand ??= new DelegateCommand(OnPrivacyStatement);

        public SettingsViewModel(AppConfig appConfig, IThemeSelectorService themeSelectorService, ISystemService systemService, IApplicationInfoService applicationInfoService)
        {
            _appConfig = appConfig;
            _themeSelectorService = themeSelectorService;
            _systemService = systemService;
            // The field is set directly, so no PropertyChanged is raised while the page is still
            // being built.
            _theme = themeSelectorService.GetCurrentTheme();
            VersionDescription = $"{Properties.Resources.AppDisplayName} - {applicationInfoService.GetVersion()}";
        }

        private void OnSetTheme(string themeName)
        {
            // The parameter is an AppTheme name such as "Dark". Any other text makes Enum.Parse
            // throw ArgumentException before the theme changes.
            Theme = Enum.Parse<AppTheme>(themeName);
            _themeSelectorService.SetTheme(Theme);
        }

        private void OnPrivacyStatement() =>
            _systemService.OpenInWebBrowser(_appConfig.PrivacyStatement);
    }
}
