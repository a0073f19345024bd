using System;

using Crystal.DateConverter.Exceptions;
using Crystal.DateConverter.Services;

namespace Crystal.DateConverter.Services
{
    public class GetSplittedNepaliDateParts : iGetSplittedNepaliDateParts
    {
        public Tuple<int, int, int> getNepaliDatePartsFrom(string nepali_date)
        {

            var date_parts  = nepali_date.Split(new string[]{"/"}, StringSplitOptions.None);

            int year            = Int32.Parse(date_parts[0]);
            int month           = Int32.Parse(date_parts[1]);
            int day             = Int32.Parse(date_parts[2]);
            return new Tuple<int, int, int>(year, month, day);

        }
    }
}
