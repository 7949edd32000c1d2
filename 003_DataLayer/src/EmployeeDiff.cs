/*
 * Plain pair of an employee's name and a decimal difference amount.
 */
namespace DataLayer
{
    public class EmployeeDiff
    {
        public string EmployeeName { get; set; }
        public decimal Difference { get; set; }
    }
}
