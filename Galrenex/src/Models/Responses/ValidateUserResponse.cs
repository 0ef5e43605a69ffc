using System.Xml.Serialization;

namespace Galrenex.Models.Responses
{
    [XmlRoot("main")]
    public class ValidateUserResponse
    {
        /// <summary>
        /// 1 for a valid user, 0 for a refused one.
        /// </summary>
        [XmlElement("re")]
        public int Result { get; set; }

        [XmlElement("id")]
        public int UserId { get; set; }

        [XmlElement("no")]
        public string UserName { get; set; }
    }
}
