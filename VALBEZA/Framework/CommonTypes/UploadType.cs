/*
 * Pairs an upload-type id with its title.
 */
namespace VALBEZA.Framework.CommonTypes
{
    public class UploadType
    {
        public int TypeID { get; set; }
        public string UploadTypeTitle { get; set; }
    }
}
