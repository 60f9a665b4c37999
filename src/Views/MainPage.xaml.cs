/*
 * Code-behind of the main page; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Daltevia.Views
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
        }
    }
}
