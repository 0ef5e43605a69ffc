/*
 * Each repeated noti child of main becomes one item. With none, the list stays empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Galrenex.Models.Responses
{
    [XmlRoot("main")]
    public class NotificationsResponse
    {
        [XmlElement("noti")]
        public List<NotificationItem> Notifications { get; set; } = new List<NotificationItem>();
    }
}
