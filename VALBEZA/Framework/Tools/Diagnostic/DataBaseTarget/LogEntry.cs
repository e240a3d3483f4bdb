using System;

namespace VALBEZA.Framework.Tools.Diagnostic.DataBaseTarget
{
    /// <summary>
    /// One log row as DatabaseLogger writes it to tblLogging.
    /// </summary>
    public class LogEntry
    {
        public string AssemblyName { get; set; }

        public LogLevel Level { get; set; }

        public string ApplicationName { get; set; }

        public int UserId { get; set; }

        public string Message { get; set; }

        public string LoggerName { get; set; }

        public Exception Exception { get; set; }
    }
}
