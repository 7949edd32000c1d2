/*
 * Treats two closures as equal when their EmployeeId values match. The constant zero hash puts
 * every item in one bucket, so hash-based operations such as Distinct decide purely through
 * Equals.
 */
namespace DataLayer
{
    using System.Collections.Generic;

    public class CashRegisterClosureCompare : IEqualityComparer<CashRegisterClosure>
    {
        public bool Equals(CashRegisterClosure x, CashRegisterClosure y)
        {
            if (x.EmployeeId == y.EmployeeId)
            {
                return true;
            }
            return false;
        }
        public int GetHashCode(CashRegisterClosure obj)
        {
            return 0;
        }
    }
}
