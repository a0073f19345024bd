namespace Crystal.ERP.Desktop.Helpers
{
  public static class DateTimeHelper
  {
    // The Bikram Sambat date of the day, "yyyy/MM/dd".
    public static string ToNepaliShortDate(DateTime date)
    {
      return Crystal.DateConverter.Services.DateConverter.ConvertToBs(date);
    }
  }
}
