/*
 * Contract for opening a given URL in a web browser.
 */
namespace Daltevia.Contracts.Services
{
    public interface ISystemService
    {
        void OpenInWebBrowser(string url);
    }
}
