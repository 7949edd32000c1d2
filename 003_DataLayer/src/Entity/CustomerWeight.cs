/*
 * Plain pair of a customer's full name and a decimal weight.
 */
namespace DataLayer.Entity
{
	public class CustomerWeight
	{
		public string CustomerFullName { get; set; }
		public decimal Weight { get; set; }
	}
}
