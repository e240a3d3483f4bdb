/*
 * Exception raised for security failures, carrying only a message.
 */
using System;

namespace VALBEZA.Framework.Security
{
    public class SecurityException : System.Exception
    {
        public SecurityException(string message)
            : base(message)
        { }

    }
}
