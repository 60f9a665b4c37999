namespace DalteviaHub.Contracts.Services
{
    /// <summary>
    /// The setup service that the Setup page is given.
    /// </summary>
    public interface ISetupService
    {
    }
}
