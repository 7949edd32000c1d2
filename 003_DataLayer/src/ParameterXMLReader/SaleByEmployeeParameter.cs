/*
 * Maps an XML element named Root onto store, employee, product group and product type string
 * lists. XmlSerializer needs the empty constructor.
 */
using System.Xml.Serialization;

namespace DataLayer.ParameterXMLReader
{
    [XmlRoot("Root")]
    public class SaleByEmployeeParameter : ParameterBase
    {
        public string[] Store { get; set; }
        public string[] Employee { get; set; }
        public string[] ProductGroup { get; set; }
        public string[] ProductType { get; set; }

        public SaleByEmployeeParameter()
        {

        }
    }
}
