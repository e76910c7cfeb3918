// Stand-in for the WPF Toolkit's chart series (System.Windows.Controls.DataVisualization.Charting):
// plain controls that hold their data and the paths to each point's name and value.
using System.Collections;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public abstract class Series : Control
    {
        public object Title { get; set; }
    }

    public abstract class DataPointSeries : Series
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(DataPointSeries));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public string IndependentValuePath { get; set; }

        public string DependentValuePath { get; set; }
    }

    public class PieSeries : DataPointSeries
    {
    }

    public class ColumnSeries : DataPointSeries
    {
    }
}
