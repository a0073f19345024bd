/*
 * A modal input dialog: the given value starts fully selected so typing replaces it, OK closes
 * with DialogResult true, and Value then holds the text. A numeric prompt filters each keystroke.
 */
using System.Windows;
using System.Windows.Input;

namespace crystal.erp.desktop.Controls
{
  public partial class PromptView : Window
  {
    private readonly PromptType _type;

    public PromptView(string title, string message, string value, string okText, string cancelText, PromptType type)
    {
      InitializeComponent();
      _type = type;
      Title = title;
      TitleText.Text = title;
      MessageText.Text = message;
      ValueBox.Text = value;
      ValueBox.SelectAll();
      OkButton.Content = okText;
      CancelButton.Content = cancelText ?? "Cancel";
    }

    public string Value => ValueBox.Text;

    // A numeric prompt takes digits, one decimal point and a leading minus sign only.
    private void ValueBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
    {
      if (_type != PromptType.Numeric)
        return;

      // Builds the text as it would read after the keystroke replaces the selection: "12" plus "."
      // gives "12.", which parses and is accepted, while "12.." does not.
      var text = ValueBox.Text.Remove(ValueBox.SelectionStart, ValueBox.SelectionLength).Insert(ValueBox.SelectionStart, e.Text);
      // A lone "-" fails to parse as a number, so it is let through on its own to let a negative
      // number be started.
      e.Handled = !(text == "-" || decimal.TryParse(text, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.CurrentCulture, out _));
    }

    private void OkClicked(object sender, RoutedEventArgs e)
    {
      DialogResult = true;
    }
  }
}
