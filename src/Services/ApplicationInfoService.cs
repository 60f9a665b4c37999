/*
 * Reports the running program's version by reading the file version stamped on the executing
 * assembly's file on disk.
 */
using System;
using System.Diagnostics;
using System.Reflection;

using Daltevia.Contracts.Services;

namespace Daltevia.Services
{
    // For more information on application version numbers, see https://docs.microsoft.com/dotnet/core/deploying/versioning.
    public class ApplicationInfoService : IApplicationInfoService
    {
        public ApplicationInfoService()
        {
        }

        public Version GetVersion()
        {
            // The FileVersion text is parsed by the Version constructor, so a missing or
            // non-numeric version stamp throws instead of returning a value.
            return new Version(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion);
        }
    }
}
