/*
 * Treats two EmployeeSales rows as equal when both StoreId and EmployeeId match, ignoring product
 * and amount fields. The hash is always 0, so hash-based callers compare every pair through
 * Equals.
 */
using System.Collections.Generic;

namespace DataLayer
{
    public class EmploeeSalesCompare: IEqualityComparer<EmployeeSales>
    {

        public bool Equals(EmployeeSales x, EmployeeSales y) 
        {
            if (x.StoreId == y.StoreId && x.EmployeeId == y.EmployeeId)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public int GetHashCode(EmployeeSales obj) 
        {
            return 0;
        }
    }
}
