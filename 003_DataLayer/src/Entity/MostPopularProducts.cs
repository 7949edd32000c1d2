/*
 * Pairs a product id and name with its sold count for ranking.
 */
using DevExpress.Xpo;

namespace DataLayer.Entity
{
    public class MostPopularProducts
    {
        public int ProductId { get; set; }

        public string ProductName { get; set; }

        public int SellProductCount { get; set; }
    }
}
