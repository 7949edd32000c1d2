/*
 * Treats two EmployeeSales as equal based only on EmployeeId. The constant zero hash forces
 * hash-based operations such as Distinct to compare every pair through Equals.
 */
namespace DataLayer
{
    using System.Collections.Generic;

    public class DashboardEmployeeSalesCompare : IEqualityComparer<EmployeeSales>
    {
        public bool Equals(EmployeeSales x, EmployeeSales y)
        {
            if (x.EmployeeId == y.EmployeeId)
            {
                return true;
            }
            return false;
        }
        public int GetHashCode(EmployeeSales obj)
        {
            return 0;
        }
    }
}
