/*
 * Plain rows of worked hours. The date and start and end times are strings, while the hour totals
 * are doubles; nothing here parses or computes them. EmployeeWorkHoursCompare makes rows equal
 * when their EmployeeId matches, regardless of date or store.
 */
using System;
using System.Collections.Generic;

namespace DataLayer
{
    public class EmployeeWorkHours
    {
        public int EmployeeId { get; set; }
        public string Date { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public Double HoursWorked { get; set; }
        public Double HoursBreak { get; set; }
        public Double TotalHours { get; set; }
        public string EmployeeName { get; set; }
        public string StoreName { get; set; }
        public int WeekCount { get; set; }
    }

    public class EmployeeWorkHoursCompare : IEqualityComparer<EmployeeWorkHours>
    {

        public bool Equals(EmployeeWorkHours x, EmployeeWorkHours y)
        {
            if (x.EmployeeId == y.EmployeeId)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Every row hashes to 0, so Distinct and similar callers decide equality only through
        /// Equals.
        /// </summary>
        public int GetHashCode(EmployeeWorkHours obj)
        {
            return 0;
        }
    }
}
