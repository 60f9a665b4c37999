/*
 * Contract for setting up, changing and reading the current AppTheme.
 */
using Daltevia.Models;

namespace Daltevia.Contracts.Services
{
    public interface IThemeSelectorService
    {
        void InitializeTheme();

        void SetTheme(AppTheme theme);

        AppTheme GetCurrentTheme();
    }
}
