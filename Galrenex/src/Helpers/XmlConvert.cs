/*
 * Converts between objects and XML text with XmlSerializer, swallowing every exception:
 * serializing falls back to an empty string and deserializing to a fresh default instance.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Galrenex.Helpers
{
    public static class XmlConvert
    {
        public static string SerializeObject<T>(T dataObject) where T : class
        {
            // A null object yields an empty string, the same result as a failed serialization, so
            // callers cannot tell the two apart.
            if (dataObject == null)
            {
                return string.Empty;
            }

            try
            {
                using (StringWriter stringWriter = new System.IO.StringWriter())
                {
                    var serializer = new XmlSerializer(typeof(T));
                    serializer.Serialize(stringWriter, dataObject);
                    return stringWriter.ToString();
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static T DeserializeObject<T>(string xml) where T : class, new()
        {
            // Null or empty XML skips parsing and returns new T(), which is why T needs a
            // parameterless constructor.
            if (string.IsNullOrEmpty(xml))
            {
                return new T();
            }

            try
            {
                using (StringReader stringReader = new StringReader(xml))
                using (XmlReader xmlReader = XmlReader.Create(stringReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }))
                {
                    var serializer = new XmlSerializer(typeof(T));
                    return serializer.Deserialize(xmlReader) as T;
                }
            }
            catch (Exception)
            {
                return new T();
            }
        }
    }
}
