/*
 * Holds a regex entry's id, RegixID, and its title.
 */
namespace VALBEZA.Framework.CommonTypes
{
    public class RegexDataType
    {
        public int RegixID { get; set; }
        public string RegexTitle { get; set; }
    }
}
