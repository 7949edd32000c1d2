/*
 * Revenue summary row adding order count and payment method.
 */
using DevExpress.Xpo;

namespace DataLayer.Entity
{
    public class SummaryRevenue:ProfitLoss
    {
        public int OrderCount { get; set; }

        public string PaymentMethod { get; set; }
    }
}
