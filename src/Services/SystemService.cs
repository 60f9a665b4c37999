/*
 * Opens a URL in the user's default browser by handing it to the operating system shell.
 */
using System.Diagnostics;

using Daltevia.Contracts.Services;

namespace Daltevia.Services
{
    public class SystemService : ISystemService
    {
        public SystemService()
        {
        }

        /// <summary>
        /// With UseShellExecute set to true, the shell resolves the URL to its registered handler.
        /// On .NET Core this defaults to false, and starting a URL as a file name then fails.
        /// </summary>
        public void OpenInWebBrowser(string url)
        {
            // For more info see https://github.com/dotnet/corefx/issues/10361
            Process.Start(new ProcessStartInfo
            {
                FileName = url,
                UseShellExecute = true
            });
        }
    }
}
