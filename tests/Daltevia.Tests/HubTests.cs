/*
 * Checks the hub and the store end to end. One test hosts Startup on a loopback port and connects
 * a SignalR client to /posHub. The other writes a store to a new temporary file and reopens it.
 */
using System;
using System.IO;
using System.Threading.Tasks;

using DalteviaHub;
using DalteviaHub.Model;

using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Hosting;

using Xunit;

namespace Daltevia.Tests
{
    public class HubTests
    {
        private static IHost StartHub(int port)
        {
            var host = Host.CreateDefaultBuilder().ConfigureWebHostDefaults(webBuilder =>
            {
                webBuilder.UseStartup<Startup>().UseUrls($"http://127.0.0.1:{port}");
            }).Build();
            // Start binds the port synchronously, so a second host on a taken port throws here,
            // inside the lambda the first test passes to Assert.Throws.
            host.Start();
            return host;
        }

        [Fact]
        public async Task TerminalsReachTheHubAndATakenPortFailsWithIOException()
        {
            using var host = StartHub(5031);
            await using var channel = new HubConnectionBuilder().WithUrl("http://127.0.0.1:5031/posHub").Build();

            await channel.StartAsync();

            Assert.Equal(HubConnectionState.Connected, channel.State);
            Assert.Throws<IOException>(() => StartHub(5031));
        }

        [Fact]
        public void StoreKeepsItemsAndRoleAcrossARestart()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "store.json");
            var store = new StoreDB(path);
            Assert.True(store.isNew);

            store.Items = new() { new Item { Name = "test1" } };
            store.PosInfo = new PosInfo { Name = "MainPoble", IsMain = true, Port = 5031 };
            // Each setter already saved the file, so the second store reads both values back
            // without any explicit flush.
            var reopened = new StoreDB(path);

            Assert.False(reopened.isNew);
            Assert.Equal("test1", Assert.Single(reopened.Items).Name);
            Assert.True(reopened.PosInfo.IsMain);
            Assert.Equal(5031, reopened.PosInfo.Port);
        }
    }
}
