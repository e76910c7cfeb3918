// Stand-in for Xceed.Wpf.Toolkit.BusyIndicator (Extended WPF Toolkit): a plain content control.
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    public class BusyIndicator : ContentControl
    {
    }
}
