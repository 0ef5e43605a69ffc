/*
 * One notification mapped from the service's short XML element names. Date is kept as raw text,
 * unparsed.
 */
using System.Xml.Serialization;

namespace Galrenex.Models.Responses
{
    public class NotificationItem
    {
        [XmlElement("id")]
        public int Id { get; set; }

        [XmlElement("ti")]
        public string Title { get; set; }

        [XmlElement("me")]
        public string Message { get; set; }

        [XmlElement("fe")]
        public string Date { get; set; }
    }
}
