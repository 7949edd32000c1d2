/*
 * Maps an XML element named Root onto a list of store strings.
 */
using System.Xml.Serialization;

namespace DataLayer.ParameterXMLReader
{
    [XmlRoot("Root")]
    public class CurrentStockParameter : ParameterBase
    {
        public string[] Store { get; set; }

        public CurrentStockParameter()
        {
        }
    }
}
