/*
 * Tests the JSON file service with a dictionary of properties, and the terminal role that setting
 * ServerHelper.IS_MAIN is expected to store through PosData.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;

using Daltevia.Core.Services;
using Daltevia.GLOBAL;
using Daltevia.Helpers;
using DalteviaHub;

using Xunit;

namespace Daltevia.Tests
{
    public class ServiceTests
    {
        [Fact]
        public void FileServiceReadsBackSavedPropertiesAndNullForAMissingFile()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var fileService = new FileService();

            fileService.Save<IDictionary>(folder, "AppProperties.json", new Hashtable { ["Theme"] = "Dark" });

            // System.Text.Json reads the IDictionary back with JsonElement values, and ToString on
            // one of them gives the string "Dark".
            Assert.Equal("Dark", fileService.Read<IDictionary>(folder, "AppProperties.json")["Theme"].ToString());
            // A missing file gives default, which is null for the interface type.
            Assert.Null(fileService.Read<IDictionary>(folder, "Missing.json"));
        }

        [Fact]
        public void SavedRoleIsWhatIsMainAnswers()
        {
            // The store lives under local application data, here a folder of the test's own.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
            // The XDG_DATA_HOME setting above moves the store only on Unix, and only if
            // StoreDB.Instance has not been created yet, because the store's path is fixed at that
            // point.
            VARS.HUB_PORT = 5031;

            ServerHelper.IS_MAIN = true;

            Assert.Equal(STRINGS.HUB_MAIN_HOSTNAME, PosData.posInfo.Name);
            Assert.Equal(5031, PosData.posInfo.Port);
            Assert.True(PosData.posInfo.IsMain);
            Assert.True(ServerHelper.IS_MAIN);

            ServerHelper.IS_MAIN = false;

            Assert.Equal(Dns.GetHostName(), PosData.posInfo.Name);
            Assert.False(PosData.posInfo.IsMain);
            Assert.False(ServerHelper.IS_MAIN);
        }
    }
}
