/*
 * Holds an in-memory summary of one register closure: opening and closing amounts, the transaction
 * total and the employee. Difference and the display helpers are derived from these values.
 */
namespace DataLayer
{
    using System;

    public class CashRegisterClosure
    {
        public decimal StartAmount { get; set; }
        public Store Store { get; set; }
        public User Empolyee { get; set; }
        public decimal CloseAmount { get; set; }
        public decimal TrancationAmount { get; set; }
        public decimal Difference
        {
            get
            {
                // Gives the closing amount minus the expected amount. For example, start 100,
                // transactions 50 and close 140 give (100+50-140)*-1 = -10, so the close is 10
                // below expectation.
                return (this.StartAmount + this.TrancationAmount - this.CloseAmount) * (-1);
            }
        }
        public DateTime Date { get; set; }
        public DateTime ShortDate { get { return this.Date.Date; } }
        /// <summary>
        /// Needs Empolyee to be set, and joins the first, middle and last names with single spaces.
        /// </summary>
        public string EmployeeName { get { return string.Format("{0} {1} {2}", this.Empolyee.FirstName, this.Empolyee.MiddleName, this.Empolyee.Lastname); } }
        public int EmployeeId { get; set; }
    }
}
