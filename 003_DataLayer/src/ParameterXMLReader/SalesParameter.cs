/*
 * Maps an XML element named Root onto product group, store and product type lists, plus a Vat
 * flag.
 */
using System.Xml.Serialization;


namespace DataLayer.ParameterXMLReader
{
    [XmlRoot("Root")]
    public class SalesParameter : ParameterBase
    {
        public string[] ProductGroup { get; set; }
        public bool Vat { get; set; }
        public string[] Store { get; set; }
        public string[] ProductType { get; set; }

        public SalesParameter() 
        {

        }
    }
}
