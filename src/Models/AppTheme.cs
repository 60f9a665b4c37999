/*
 * Theme choices: Default sits beside the explicit Light and Dark.
 */
namespace Daltevia.Models
{
    public enum AppTheme
    {
        Default,
        Light,
        Dark
    }
}
