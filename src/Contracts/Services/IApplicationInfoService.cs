/*
 * Contract for reporting the running application's version as a Version.
 */
using System;

namespace Daltevia.Contracts.Services
{
    public interface IApplicationInfoService
    {
        Version GetVersion();
    }
}
