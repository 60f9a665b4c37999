/*
 * Code-behind of the sales page; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Daltevia.Views
{
    public partial class SalesPage : UserControl
    {
        public SalesPage()
        {
            InitializeComponent();
        }
    }
}
