using Microsoft.AspNetCore.SignalR;

namespace DalteviaHub
{
    /// <summary>
    /// The hub the terminals connect to.
    /// </summary>
    public class PosHub : Hub
    {
    }
}
