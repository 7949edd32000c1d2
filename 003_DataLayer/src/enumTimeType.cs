/*
 * enumTimeType in DataLayer.ParameterXMLReader has None as 0; each current period takes an odd
 * value and its previous period the next even value.
 */
namespace DataLayer
{
    namespace ParameterXMLReader
    {
        public enum enumTimeType { 
            None = 0,
            CurrentDay = 1,
            LastDay = 2,
            CurrentWeek = 3,
            LastWeek = 4,
            CurrentMonth = 5,
            LastMonth = 6,
            CurrentYear = 7,
            LastYear = 8
        }
    }
}
