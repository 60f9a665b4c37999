/*
 * Shared state for the whole process: the hub's port and this station's PosInfo, which
 * ServerHelper sets.
 */
using DalteviaHub;

namespace Daltevia.GLOBAL
{
    class VARS
    {
        internal static int HUB_PORT;
        internal static PosInfo posInfo;

    }
}
