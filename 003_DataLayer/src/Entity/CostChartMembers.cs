/*
 * Cost chart entry: the inherited SubTotal plus CostType and SummaryType.
 */
using DevExpress.Xpo;

namespace DataLayer.Entity
{
    public class CostChartMembers:ProfitLossChartMember
    {
        public CostType CostType { get; set; }

        public SummaryType SummaryType { get; set; }
    }
}
