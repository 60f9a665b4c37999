/*
 * Settings holder for the configuration folder, the properties file name and the privacy
 * statement.
 */
namespace Daltevia.Models
{
    public class AppConfig
    {
        public string ConfigurationsFolder { get; set; }
        public string AppPropertiesFileName { get; set; }
        public string PrivacyStatement { get; set; }
    }
}
