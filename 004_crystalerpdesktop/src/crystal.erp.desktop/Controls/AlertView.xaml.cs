/*
 * A modal message box: OK sets DialogResult true and Cancel sets it false, which closes the
 * dialog. The window title is the alert type name, and an Error alert gets a red heading.
 */
using System.Windows;
using System.Windows.Media;

namespace crystal.erp.desktop.Controls
{
  public partial class AlertView : Window
  {
    public AlertView(string title, string message, string okText, string cancelText, bool isCanceledVisible, AlertType type)
    {
      InitializeComponent();
      Title = type.ToString();
      TitleText.Text = title;
      MessageText.Text = message;
      if (type == AlertType.Error)
        TitleText.Foreground = Brushes.Firebrick;
      OkButton.Content = okText;
      CancelButton.Content = cancelText;
      // Cancel shows only when asked for and given a caption.
      CancelButton.Visibility = isCanceledVisible && cancelText != null ? Visibility.Visible : Visibility.Collapsed;
    }

    private void OkClicked(object sender, RoutedEventArgs e)
    {
      DialogResult = true;
    }

    private void CancelClicked(object sender, RoutedEventArgs e)
    {
      DialogResult = false;
    }
  }
}
