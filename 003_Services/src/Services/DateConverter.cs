namespace Crystal.DateConverter.Services
{
    // BS dates as "yyyy/MM/dd" ("-" is read too), converted through the Bikram Sambat calendar.
    public static class DateConverter
    {
        /// <summary>
        /// One converter instance serves every call, and it holds no per-call state.
        /// </summary>
        private static readonly DateConverterInterface Calendar = new CalendarBasedDateConverter();

        public static string ConvertToBs(DateTime date) => Calendar.ToBS(date);

        /// <summary>
        /// The DateOnly is taken at midnight, and ToBS drops the time anyway.
        /// </summary>
        public static string ConvertToBs(DateOnly date) => Calendar.ToBS(date.ToDateTime(TimeOnly.MinValue));

        public static DateTime ConvertToAd(string date) => Calendar.ToAD(date);

        public static DateOnly ConvertToDateOnly(string date) => DateOnly.FromDateTime(Calendar.ToAD(date));
    }
}
