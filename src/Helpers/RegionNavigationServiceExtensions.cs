using Prism.Regions;

namespace Daltevia
{
    public static class RegionNavigationServiceExtensions
    {
        /// <summary>
        /// False for an empty target or for the page the region already shows.
        /// </summary>
        public static bool CanNavigate(this IRegionNavigationService navigationService, string target)
        {
            return !string.IsNullOrEmpty(target) && navigationService.Journal.CurrentEntry?.Uri.ToString() != target;
        }
    }
}
