/*
 * Holds one log target's name, type, target and level, with the level kept as a LogLevel value
 * instead of text.
 */
using System;
using VALBEZA.Framework.Tools.Diagnostic.DataBaseTarget;

namespace VALBEZA.Framework.Tools.Diagnostic
{
    public class TargetInfo
    {
        public string Name { get; set; }

        public string Type { get; set; }

        public string Target { get; set; }

        public LogLevel Level { get; set; }
    }
}
