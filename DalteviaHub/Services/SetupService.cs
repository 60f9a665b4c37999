/*
 * Implements the setup-service contract, which declares no members at all.
 */
using DalteviaHub.Contracts.Services;

namespace DalteviaHub.Services
{
    public class SetupService : ISetupService
    {
    }
}
