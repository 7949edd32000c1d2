/*
 * Holds one store's cost chart entries as CostChartMembers.
 */
using System.Collections.Generic;
using DevExpress.Xpo;

namespace DataLayer.Entity
{
    public class SummaryCostChart:ProfitLossChart
    {
        public List<CostChartMembers> CostChartMemberList { get; set; }
    }
}
