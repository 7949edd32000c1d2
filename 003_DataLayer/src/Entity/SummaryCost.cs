/*
 * Cost summary row that extends ProfitLoss with an order count, the cost classification, and
 * separate amounts for gift card, paid, waste, discount, account and negative values.
 * IsTotalSummary marks rows that carry totals rather than single entries.
 */
using DevExpress.Xpo;

namespace DataLayer.Entity
{
    public class SummaryCost:ProfitLoss
    {
        public int OrderCount { get; set; }

        public CostType CostType { get; set; }

        public SummaryType SummaryType { get; set; }

        public decimal GiftCard { get; set; }

        public decimal PaidAmount { get; set; }

        public decimal WastePrice { get; set; }

        public decimal DiscountPrice { get; set; }

        public bool IsTotalSummary { get; set; }

        public decimal ValueAmount { get; set; }

        public decimal NegativeValue { get; set; }

        public decimal AccountAmount { get; set; }
    }
}
