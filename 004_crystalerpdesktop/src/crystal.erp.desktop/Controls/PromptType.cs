namespace crystal.erp.desktop.Controls
{
  public enum PromptType
  {
    Keyboard,
    Numeric
  }
}
