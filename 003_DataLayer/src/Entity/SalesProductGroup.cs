/*
 * Per-store, per-product-group sales row holding quantity, sell price and purchase price, for
 * reporting.
 */
using DevExpress.Xpo;

namespace DataLayer.Entity
{
    public class SalesProductGroup
    {
        public string Oid { get; set; }

        public string StoreName { get; set; }

        public string ProductGroupName { get; set; }

        public int Quantity { get; set; }

        public decimal Price { get; set; }

        public decimal PurchasePrice { get; set; }
    }
}
