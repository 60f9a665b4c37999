/*
 * String keys naming the application's pages and dialogs, kept as constants so that every use of a
 * key shares one spelling.
 */
namespace Daltevia.Constants
{
    public class PageKeys
    {
        public const string Main = "Main";
        public const string Setup = "Setup";
        public const string Sales = "Sales";
        public const string SalesDetail = "SalesDetail";
        public const string Settings = "Settings";
        public const string SetupStore = "SetupStore";
        public const string SetupPrinter = "SetupPrinter";
        public const string SetupOption = "SetupOption";
        public const string NotificationDialog = "NotificationDialog";
        public const string Report = "Report";
    }
}
