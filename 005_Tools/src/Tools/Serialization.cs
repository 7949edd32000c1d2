using System;
using System.IO;
using System.Xml.Serialization;

namespace Tools
{
    /// <summary>
    /// Provides support routines for serialising/deserialising XML/Objects etc.
    /// </summary>
    public sealed class Serialization
    {
        /// <summary>
        /// Serialised an object into its XML string representation.
        /// </summary>
        /// <param name="objectToSerialize">The object to serialise.</param>
        /// <returns>An XML string representing the object.</returns>
        public static string SerializeObjectToXml(object objectToSerialize)
        {
            // Serializes by the runtime type, so a derived instance keeps its own members. A null
            // argument throws at GetType.
            var xmlSer = new XmlSerializer(objectToSerialize.GetType());
            var stringWriter = new StringWriter();
            xmlSer.Serialize(stringWriter, objectToSerialize);
            return stringWriter.ToString();
        }

        public static object SerializeXmlToObject(Type type, string xml)
        {
            var xmlSer = new XmlSerializer(type);
            var stringReader = new StringReader(xml);
            // The caller must cast the result. The root element must match the type's XML mapping
            // or Deserialize throws.
            return xmlSer.Deserialize(stringReader);
        }
    }
}
