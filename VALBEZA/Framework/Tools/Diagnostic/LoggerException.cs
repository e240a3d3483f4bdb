/*
 * Exception raised by the database logger, carrying only a message.
 */
using System;

namespace VALBEZA.Framework.Tools.Diagnostic
{
    public class LoggerException : Exception
    {
        public LoggerException(string message): base(message)
        {
        }
    }
}
