// Replacement for the outside WPFMessageBox library, which can't be had: only the members that the
// program calls, each showing WPF's own message box with an OK button and the icon its name says.
using System;
using System.Windows;

namespace WPFMessageBox
{
    public static class MessageBox
    {
        // Every caller passes false for the flag; nothing in them says what it would change.
        public static MessageBoxResult ShowInformation(String message, String caption, bool flag, MessageBoxOptions options)
        {
            return Show(message, caption, MessageBoxImage.Information, options);
        }

        public static MessageBoxResult ShowWarning(String message, String caption, bool flag, MessageBoxOptions options)
        {
            return Show(message, caption, MessageBoxImage.Warning, options);
        }

        public static MessageBoxResult ShowError(String message, String caption, bool flag, MessageBoxOptions options)
        {
            return Show(message, caption, MessageBoxImage.Error, options);
        }

        static MessageBoxResult Show(String message, String caption, MessageBoxImage icon, MessageBoxOptions options)
        {
            return System.Windows.MessageBox.Show(message, caption, MessageBoxButton.OK, icon, MessageBoxResult.OK, options);
        }
    }
}
