/*
 * The kind of alert; AlertView shows it as the window title and colours Error red.
 */
namespace crystal.erp.desktop.Controls
{
  public enum AlertType
  {
    Information,
    Error,
    Confirmation
  }
}
