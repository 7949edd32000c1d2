using System.Xml.Serialization;

namespace DataLayer.ParameterXMLReader
{
    /// <summary>
    /// Filters by gender, customer and age group, each a string array.
    /// </summary>
    [XmlRoot("Root")]
    public class BiometricParmeter : ParameterBase
    {
        /// <summary>
        /// 性別
        /// </summary>
        public string[] Genders { get; set; }

        /// <summary>
        /// 會員
        /// </summary>
        public string[] Customers { get; set; }

        /// <summary>
        /// 年齡段
        /// </summary>
        public string[] Ages { get; set; }
    }
}
