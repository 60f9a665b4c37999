/*
 * Names of the UI regions that views are placed into.
 */
namespace Daltevia.Constants
{
    public class Regions
    {
        public const string Main = "MainRegion";
        public const string SetupRegion = "SetupRegion";
    }
}
