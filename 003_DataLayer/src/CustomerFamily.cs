/*
 * Plain in-memory row that bundles a customer with values about it; the registration and
 * last-visit dates are held as strings, not DateTime.
 */
namespace DataLayer
{
    public class CustomerFamily
    {
        public int CustomerId { get; set; }
        public bool InSubscription { get; set; }
        public string CustomerName { get; set; }
        public string RegistDate { get; set; }
        public string LastVisited { get; set; }
        public string MemberId { get; set; }

        public Customer Customer { get; set; }
    }
}
