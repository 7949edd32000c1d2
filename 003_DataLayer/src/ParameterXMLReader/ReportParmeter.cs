/*
 * XmlSerializer reads this from a Root element, with Store listing the chosen stores.
 */
using System.Xml.Serialization;

namespace DataLayer.ParameterXMLReader
{
    [XmlRoot("Root")]
    public class ReportParmeter : ParameterBase
    {
        /// <summary>
        /// 店鋪
        /// </summary>
        public string[] Store { get; set; }
    }
}
