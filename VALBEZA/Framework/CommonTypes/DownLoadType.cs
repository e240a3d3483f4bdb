/*
 * Pairs a download-type id with its title.
 */
namespace VALBEZA.Framework.CommonTypes
{
    public class DownLoadType
    {
        public int TypeID { get; set; }
        public string DownloadTypeTitle { get; set; }
    }
}
