// Stand-in for Xceed.Wpf.Toolkit.Pie (Extended WPF Toolkit): a plain shape drawn as a full ellipse.
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Xceed.Wpf.Toolkit
{
    public class Pie : Shape
    {
        protected override Geometry DefiningGeometry
        {
            get { return new EllipseGeometry(new Rect(RenderSize)); }
        }
    }
}
