/*
 * Sheet direction, where RightToLeft is 0 and LeftToRight is 1.
 */
namespace VALBEZA.Framework.Tools.Transform
{
    public enum WorksheetDirection
    {
        RightToLeft,
        LeftToRight
    }
}
