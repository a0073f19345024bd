namespace crystal.erp.desktop.Models
{
  // A choice of a combo box: the text shown and the value it stands for.
  public class ComboPair
  {
    public ComboPair(string text, string value)
    {
      Text = text;
      Value = value;
    }

    public string Text { get; }

    public string Value { get; }
  }
}
