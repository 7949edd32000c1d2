/*
 * Holds one store's per-payment-method subtotals as Transcation items.
 */
using System.Collections.Generic;
using DevExpress.Xpo;

namespace DataLayer.Entity
{
    public class TranscationChart
    {
        public Store Store { get; set; }

        public List<Transcation> TranscationList { get; set; }
    }
}
