/*
 * Abstract base that supplies SubTotal to ChartMember and CostChartMembers.
 */
using DevExpress.Xpo;

namespace DataLayer.Entity
{
    public abstract class ProfitLossChartMember
    {
        public decimal SubTotal { get; set; }
    }
}
