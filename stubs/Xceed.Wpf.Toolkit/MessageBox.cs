// Stand-in for Xceed.Wpf.Toolkit.MessageBox (Extended WPF Toolkit): shows the plain WPF message box.
using System.Windows;

namespace Xceed.Wpf.Toolkit
{
    public class MessageBox
    {
        public static MessageBoxResult Show(string messageText)
        {
            return System.Windows.MessageBox.Show(messageText);
        }

        public static MessageBoxResult Show(string messageText, string caption, MessageBoxButton button)
        {
            return System.Windows.MessageBox.Show(messageText, caption, button);
        }

        public static MessageBoxResult Show(string messageText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return System.Windows.MessageBox.Show(messageText, caption, button, icon);
        }

        /// <summary>
        /// The style of the toolkit's own box has no meaning for the WPF one and is not used.
        /// </summary>
        public static MessageBoxResult Show(string messageText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult, Style messageBoxStyle)
        {
            return System.Windows.MessageBox.Show(messageText, caption, button, icon, defaultResult);
        }
    }
}
