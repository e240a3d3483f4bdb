/*
 * Pairs a group-type id with its title.
 */
namespace VALBEZA.Framework.CommonTypes
{
    public class GroupType
    {
        public int TypeID { get; set; }
        public string GroupTypeTitle { get; set; }
    }
}
