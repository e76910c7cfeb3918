/*
 * Small popup that shows the reference text passed by its caller in txtVal, which is empty by
 * default.
 */
using System.Windows;

namespace TALMETEC.View.Popups
{
    /// <summary>
    /// Interaction logic for PrevLUCInfoWindow.xaml
    /// </summary>
    public partial class PrevLUCInfoWindow : Window
    {
        public PrevLUCInfoWindow(string refVal = "")
        {
            InitializeComponent();
            txtVal.Text = refVal;
        }
    }
}
