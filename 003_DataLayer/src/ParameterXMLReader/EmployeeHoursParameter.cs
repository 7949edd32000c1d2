/*
 * Maps an XML element named Root onto lists of store and employee strings.
 */
using System.Xml.Serialization;

namespace DataLayer.ParameterXMLReader
{
    [XmlRoot("Root")]
    public class EmployeeHoursParameter : ParameterBase
    {
        public string[] Store { get; set; }
        public string[] Employee { get; set; }


        public EmployeeHoursParameter()
        {
        }
    }
}
