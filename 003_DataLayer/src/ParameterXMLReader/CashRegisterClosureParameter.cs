/*
 * XmlSerializer reads this from a Root element, with Store and Employee holding the chosen entries
 * as strings; ParameterBase supplies the time window.
 */
using System.Xml.Serialization;

namespace DataLayer.ParameterXMLReader
{
    [XmlRoot("Root")]
    public class CashRegisterClosureParameter : ParameterBase
    {
        /// <summary>
        /// 店铺
        /// </summary>
        public string[] Store { get; set; }

        /// <summary>
        /// 员工
        /// </summary>
        public string[] Employee { get; set; }
    }
}
