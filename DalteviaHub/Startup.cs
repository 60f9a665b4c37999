using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace DalteviaHub
{
    /// <summary>
    /// The main terminal's web host: SignalR with the hub at /posHub, the path every terminal
    /// connects to.
    /// </summary>
    public class Startup
    {
        public void ConfigureServices(IServiceCollection services)
        {
            services.AddSignalR();
        }

        public void Configure(IApplicationBuilder app)
        {
            app.UseRouting();
            app.UseEndpoints(endpoints => endpoints.MapHub<PosHub>("/posHub"));
        }
    }
}
