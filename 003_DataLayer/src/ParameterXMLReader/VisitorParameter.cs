/*
 * XmlSerializer reads this from a Root element, with Store listing the chosen stores.
 */
using System.Xml.Serialization;

namespace DataLayer.ParameterXMLReader
{
    [XmlRoot("Root")]
    public class VisitorParameter : ParameterBase
    {
        /// <summary>
        /// 店舖
        /// </summary>
        public string[] Store { get; set; }
    }
}
