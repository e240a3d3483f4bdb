/*
 * Exception for transform failures, carrying only a message.
 */
using System;

namespace VALBEZA.Framework.Tools.Transform
{
    public class ExportException : Exception
    {
        public ExportException(string message): base(message)
        {
        }
    }

}
