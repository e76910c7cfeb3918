// Stand-in for System.Windows.Controls.DataVisualization.Charting.Chart (WPF Toolkit): a plain control
// holding a title and its series. The series are its logical children, so they take its DataContext.
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Markup;

namespace System.Windows.Controls.DataVisualization.Charting
{
    [ContentProperty("Series")]
    public class Chart : Control
    {
        private readonly ObservableCollection<Series> series = new ObservableCollection<Series>();

        public Chart()
        {
            series.CollectionChanged += Series_CollectionChanged;
        }

        /// <summary>
        /// Title is a plain property here, not a dependency property as in the WPF Toolkit, so it
        /// cannot be the target of a binding.
        /// </summary>
        public object Title { get; set; }

        public Collection<Series> Series
        {
            get { return series; }
        }

        protected override IEnumerator LogicalChildren
        {
            get { return series.GetEnumerator(); }
        }

        private void Series_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (Series item in e.OldItems)
                {
                    RemoveLogicalChild(item);
                }
            }
            if (e.NewItems != null)
            {
                foreach (Series item in e.NewItems)
                {
                    AddLogicalChild(item);
                }
            }
        }
    }
}
