/*
 * Abstract base that gives SummaryCostChart and SummaryRevenueChart their Store.
 */
using DevExpress.Xpo;

namespace DataLayer.Entity
{
    public abstract class ProfitLossChart
    {
        public Store Store { get; set; }
    }
}
