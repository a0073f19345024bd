/*
 * Defines two exception types for out-of-range calendar input, each with a default message stating
 * the allowed range. The converter throws InvalidMonthException when a month falls outside 1 to
 * 12.
 */
using System;

namespace Crystal.DateConverter.Exceptions
{
    public class InvalidMonthException : System.Exception
    {
        public InvalidMonthException(string message = "Month can not be greater than 12 or less than 1.") : base(message)
        {
        }
    }

    public class InvalidDayException : System.Exception
    {
        public InvalidDayException(string message = "Day can not be greater than 7 or less than 1.") : base(message)
        {
        }
    }
}
