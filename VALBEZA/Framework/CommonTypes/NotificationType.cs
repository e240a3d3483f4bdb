/*
 * Pairs a notification-type id with its title.
 */
namespace VALBEZA.Framework.CommonTypes
{
    public class NotificationType
    {
        public int NotifyTypeID { get; set; }
        public string TypeTitle { get; set; }
    }
}
