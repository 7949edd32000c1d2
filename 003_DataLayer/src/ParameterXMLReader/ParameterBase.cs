/*
 * Base for report parameters read by XmlSerializer. XmlSerializer skips read-only properties, so
 * only TimeType comes from the XML. StartTime and EndTime are recomputed from DateTime.Now on
 * every read, so two reads can return different values. EndTime reads StartTime again rather than
 * reusing an earlier result.
 */
using System;

namespace DataLayer.ParameterXMLReader
{
    public abstract class ParameterBase
    {
        /// <summary>
        /// 時間類型
        /// </summary>
        private enumTimeType _TimeType;
        /// <summary>
        /// A plain property with no XPO tracking; its value alone selects the window.
        /// </summary>
        public enumTimeType TimeType
        {
            get { return _TimeType; }
            set { _TimeType = value; }
        }

        /// <summary>
        /// 開始時間
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                DateTime nowTime = DateTime.Now;
                // This counts days back to Monday. For Sunday, DayOfWeek is 0 and (0+6)%7 gives 6.
                // For Monday it gives 0, and for Wednesday it gives 2.
                int daysSinceMonday = ((int)nowTime.DayOfWeek + 6) % 7;
                switch (TimeType)
                {
                    // None and unknown values return the current time, including the clock part.
                    case enumTimeType.None: return nowTime;
                    case enumTimeType.CurrentDay: return DateTime.Now.Date;
                    case enumTimeType.LastDay: return DateTime.Now.Date.AddDays(-1);
                    // On a Wednesday this goes back 2 days to Monday at midnight; LastWeek goes
                    // back 9 days.
                    case enumTimeType.CurrentWeek: return nowTime.Date.AddDays(-daysSinceMonday);
                    case enumTimeType.LastWeek: return nowTime.Date.AddDays(-daysSinceMonday - 7);
                    case enumTimeType.CurrentMonth: return new DateTime(nowTime.Year, nowTime.Month, 1);
                    // AddMonths rolls back across the year boundary, so from the first month it
                    // returns the first day of the previous year's last month.
                    case enumTimeType.LastMonth: return new DateTime(nowTime.Year, nowTime.Month, 1).AddMonths(-1);
                    case enumTimeType.CurrentYear: return new DateTime(nowTime.Year, 1, 1);
                    case enumTimeType.LastYear: return new DateTime(nowTime.Year, 1, 1).AddYears(-1);
                    default: return nowTime;
                }
            }
        }

        /// <summary>
        /// 结束時間
        /// </summary>
        public DateTime EndTime
        {
            get
            {
                // Adds one period's length to StartTime. For example, CurrentDay read at 10:00
                // gives midnight today to midnight tomorrow.
                switch (TimeType)
                {
                    // This is a second, separate read of StartTime, so it returns a fresh
                    // DateTime.Now rather than the earlier start value.
                    case enumTimeType.None: return StartTime;
                    case enumTimeType.CurrentDay: return StartTime.AddDays(1);
                    case enumTimeType.LastDay: return StartTime.AddDays(1);
                    case enumTimeType.CurrentWeek: return StartTime.AddDays(7);
                    case enumTimeType.LastWeek: return StartTime.AddDays(7);
                    case enumTimeType.CurrentMonth: return StartTime.AddMonths(1);
                    case enumTimeType.LastMonth: return StartTime.AddMonths(1);
                    case enumTimeType.CurrentYear: return StartTime.AddYears(1);
                    case enumTimeType.LastYear: return StartTime.AddYears(1);
                    default: return StartTime;
                }
            }
        }
    }
}
