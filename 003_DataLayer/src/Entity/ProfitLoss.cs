/*
 * Abstract base of SummaryCost and SummaryRevenue: store, amount, optional date and order.
 */
using System;
using DevExpress.Xpo;

namespace DataLayer.Entity
{
    public abstract class ProfitLoss
    {
        public Store Store { get; set; }

        public decimal Amount { get; set; }

        public DateTime? ShortDate { get; set; }

        public Order Order{ get; set; }
    }
}
