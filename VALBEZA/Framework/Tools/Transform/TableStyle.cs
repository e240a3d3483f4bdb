namespace VALBEZA.Framework.Tools.Transform
{
    /// <summary>
    /// Excel table style; its name is handed to ListObject.TableStyle.
    /// </summary>
    public enum TableStyle
    {
        TableStyleLight13
    }
}
