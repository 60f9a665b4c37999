/*
 * Code-behind of the setup store page; it only loads XAML.
 */
using System.Windows.Controls;

namespace Daltevia.Views
{
    public partial class SetupStorePage : UserControl
    {
        public SetupStorePage()
        {
            InitializeComponent();
        }
    }
}
