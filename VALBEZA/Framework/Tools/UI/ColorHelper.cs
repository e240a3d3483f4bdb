/*
 * Returns fixed colors for status display and for alternating row backgrounds.
 */
using System.Drawing;

namespace VALBEZA.Framework.Tools.UI
{
    public class ColorHelper
    {
        public static Color Success()
        {
            return Color.FromArgb(255, 148, 246, 204);
        }

        public static Color Unsuccess()
        {
            // The three-argument overload sets alpha to 255, the same full opacity as the
            // four-argument calls here.
            return Color.FromArgb(230, 20, 20);
        }

        public static Color NotSet()
        {
            return Color.FromArgb(255, 246, 130, 80);
        }

        public static Color EvenRowColor()
        {
            return Color.FromArgb(255, 247, 246, 134);
        }

        public static Color OddRowColor()
        {
            return Color.FromArgb(255, 248, 248, 241);
        }
    }
}
