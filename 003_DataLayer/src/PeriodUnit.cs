/*
 * Offers four period units as Value/Text pairs. Values builds a new list on each read, so a caller
 * that changes the returned list or its items affects no other caller.
 */
using System.Collections.Generic;

namespace DataLayer
{
    public class PeriodUnit
    {
        /// <summary>
        /// Each constant serves as both Value and Text, so editing one changes what is stored and
        /// what is shown.
        /// </summary>
        public const string DAYS = "Day(s)";
        public const string WEEKS = "Week(s)";
        public const string MONTHS = "Month(s)";
        public const string YEARS = "Year(s)";

        public string Value { get; set; }

        public string Text { get; set; }

        public static List<PeriodUnit> Values 
        {
            get 
            { 
                return new List<PeriodUnit>() 
                {
                    new PeriodUnit{Value = DAYS,Text=DAYS},
                    new PeriodUnit{Value = WEEKS,Text=WEEKS},
                    new PeriodUnit{Value = MONTHS,Text=MONTHS},
                    new PeriodUnit{Value = YEARS,Text=YEARS}
                };
            }
        }
    }
}
