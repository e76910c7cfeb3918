// Stand-in for two more namespaces of the WPF Toolkit's charting assembly. DataInputPage's using lines
// name them, but nothing in them is used, so each holds only an empty internal placeholder.
namespace System.Windows.Controls.DataVisualization
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace System.Windows.Controls.DataVisualization.Charting.Primitives
{
    internal static class NamespacePlaceholder
    {
    }
}
