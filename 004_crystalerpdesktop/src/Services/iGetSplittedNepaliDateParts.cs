using System;

namespace Crystal.DateConverter.Services
{
    public interface iGetSplittedNepaliDateParts
    {
       Tuple<int, int, int> getNepaliDatePartsFrom(string nepali_date);
    }
}
