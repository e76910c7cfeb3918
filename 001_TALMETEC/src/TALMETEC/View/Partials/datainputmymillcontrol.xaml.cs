/*
 * Code-behind for a WPF user control whose button handlers open and close a description popup by
 * setting its IsOpen flag.
 */
using System.Windows;
using System.Windows.Controls;

namespace TALMETEC.View.Partials
{
    /// <summary>
    /// Interaction logic for DataInputMyMillControl.xaml
    /// </summary>
    public partial class DataInputMyMillControl : System.Windows.Controls.UserControl
    {
        
        

        public DataInputMyMillControl()
        {
            // Loads the XAML and assigns named elements such as PksDescriptionPopup, so it must
            // run before any handler uses them.
            InitializeComponent();
        }

        private void PksDescriptionBtnClick(object sender, RoutedEventArgs e)
        {
            this.PksDescriptionPopup.IsOpen = true;
        }


        private void PksDescriptionPopupCloseBtnClick(object sender, RoutedEventArgs e)
        {
            this.PksDescriptionPopup.IsOpen = false;
        }

        private void AddFFBBtnClick(object sender, RoutedEventArgs e)
        {

        }
    }
}
