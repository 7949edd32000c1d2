/*
 * XmlSerializer reads this from a Root element, with Store listing the chosen stores as strings.
 */
using System.Xml.Serialization;

namespace DataLayer.ParameterXMLReader
{
    [XmlRoot("Root")]
    public class AutoPaymentParameter : ParameterBase
    {
        /// <summary>
        /// 店铺
        /// </summary>
        public string[] Store { get; set; }
    }
}
