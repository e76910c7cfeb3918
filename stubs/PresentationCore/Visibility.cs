// Stands in for: System.Windows.Visibility of WPF's PresentationCore, which Mono lacks. The
// library's view models hold a property of this type; nothing else of WPF is stood in for.
namespace System.Windows
{
    public enum Visibility
    {
        Visible,
        Hidden,
        Collapsed
    }
}
