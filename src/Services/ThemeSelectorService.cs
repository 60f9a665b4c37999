using System;
using System.Windows;

using Daltevia.Contracts.Services;
using Daltevia.Models;

namespace Daltevia.Services
{
    /// <summary>
    /// Applies the theme through WPF's theme mode, Default following the Windows app theme, and
    /// keeps the choice in App.Current.Properties.
    /// </summary>
    public class ThemeSelectorService : IThemeSelectorService
    {
        public void InitializeTheme()
        {
            SetTheme(GetCurrentTheme());
        }

        public void SetTheme(AppTheme theme)
        {
#pragma warning disable WPF0001 // ThemeMode is still marked for evaluation in .NET 10.
            Application.Current.ThemeMode = theme == AppTheme.Light ? ThemeMode.Light : theme == AppTheme.Dark ? ThemeMode.Dark : ThemeMode.System;
#pragma warning restore WPF0001
            App.Current.Properties["Theme"] = theme.ToString();
        }

        public AppTheme GetCurrentTheme()
        {
            return Enum.TryParse(App.Current.Properties["Theme"]?.ToString(), out AppTheme theme) ? theme : AppTheme.Default;
        }
    }
}
