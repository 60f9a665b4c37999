/*
 * Code-behind of the setup printer page; it only loads XAML.
 */
using System.Windows.Controls;

namespace Daltevia.Views
{
    public partial class SetupPrinterPage : UserControl
    {
        public SetupPrinterPage()
        {
            InitializeComponent();
        }
    }
}
