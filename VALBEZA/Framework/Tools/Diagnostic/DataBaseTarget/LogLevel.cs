namespace VALBEZA.Framework.Tools.Diagnostic.DataBaseTarget
{
    /// <summary>
    /// Level of a log entry; only its Name is stored.
    /// </summary>
    public class LogLevel
    {
        public string Name { get; set; }
    }
}
