/*
 * Records whether this station acts as the main hub. SavePosInfo fills a PosInfo, reused from
 * PosData or newly made, with a name, the main flag and VARS.HUB_PORT. It stores the result in
 * both PosData and VARS. IS_MAIN reads the flag back from VARS and writes through SavePosInfo.
 */
using Daltevia.GLOBAL;
using DalteviaHub;
using System.Net;

namespace Daltevia.Helpers
{
    class ServerHelper
    {
        internal static void SavePosInfo(bool isMain)
        {
            PosInfo posinfo = PosData.posInfo;
            if (posinfo == null)
                posinfo = new PosInfo();
            if (isMain)
            {
                posinfo.Name = STRINGS.HUB_MAIN_HOSTNAME;
                posinfo.IsMain = true;
                posinfo.Port = VARS.HUB_PORT;
                PosData.posInfo = posinfo;
            }
            else
            {
                // A non-main station is named after the machine's own host name instead of the
                // fixed hub name.
                posinfo.Name = System.Net.Dns.GetHostName();
                posinfo.IsMain = false;
                posinfo.Port = VARS.HUB_PORT;
                PosData.posInfo = posinfo;
            }
            VARS.posInfo = posinfo;
        }
        internal static bool IS_MAIN
        {
            get
            {
                if (VARS.posInfo == null || !VARS.posInfo.IsMain)
                    return false;
                else
                    return true;
            }
            set
            {
                SavePosInfo(value); 
            }
        }
    }
}
