/*
 * Exception for an empty group code, carrying only a message with a default text.
 */
using System;

namespace Crystal.Account.AccountGroupFeature;

public class EmptyAccountGroupCodeException : Exception
{
    public EmptyAccountGroupCodeException(string message = "Group code should not be empty") : base(message)
    {
    }
}
