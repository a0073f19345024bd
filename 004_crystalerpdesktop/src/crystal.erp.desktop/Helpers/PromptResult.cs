/*
 * Outcome of a prompt: canceled, or the value the user entered.
 */
namespace crystal.erp.desktop.Helpers
{
  public class PromptResult
  {
    public bool IsCanceled { get; set; }

    public string Value { get; set; }
  }
}
