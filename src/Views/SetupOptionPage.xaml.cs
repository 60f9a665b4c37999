/*
 * Code-behind of the setup option page; it only loads XAML.
 */
using System.Windows.Controls;

namespace Daltevia.Views
{
    public partial class SetupOptionPage : UserControl
    {
        public SetupOptionPage()
        {
            InitializeComponent();
        }
    }
}
