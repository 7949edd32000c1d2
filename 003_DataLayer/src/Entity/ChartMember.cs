/*
 * Revenue chart entry: the inherited SubTotal plus a payment method label.
 */
using DevExpress.Xpo;

namespace DataLayer.Entity
{
    public class ChartMember:ProfitLossChartMember
    {
        public string PaymentMethod { get; set; }
    }
}
