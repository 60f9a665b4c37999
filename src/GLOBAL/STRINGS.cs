/*
 * Fixed host names for the main hub and for its client.
 */
namespace Daltevia.GLOBAL
{
    class STRINGS
    {
        internal const string HUB_MAIN_HOSTNAME = "MainPoble";
        internal const string HUB_CLIENT_HOSTNAME = "ClientPoble";
    }
}
