/*
 * Holds one store's revenue chart entries as ChartMember items.
 */
using System.Collections.Generic;
using DevExpress.Xpo;

namespace DataLayer.Entity
{
    public class SummaryRevenueChart:ProfitLossChart
    {
        public List<ChartMember> ChartMembers { get; set; }
    }
}
