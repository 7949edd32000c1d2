/*
 * Groups EmployeeWorkHours rows under one WeekCount; not persisted.
 */
using System.Collections.Generic;

namespace DataLayer
{
    public class EmployeeWeekWorkHours
    {
        public int WeekCount { get; set; }
        public IList<EmployeeWorkHours> EmployeeWeekWokrHours { get; set; }
    }
}
