/*
 * One receipt line with price, tax, VAT name, discount text and flags. DetailReceipts is null
 * until assigned.
 */
using System.Collections.Generic;
using DevExpress.Xpo;

namespace DataLayer.Entity
{
    public class MainReceipt
    {
        public string Oid { get; set; }

        public string ProductName { get; set; }

        public int Quantity { get; set; }

        public string OrderNo { get; set; }

        public decimal OriginalTotal { get; set; }

        public string DiscountStringOnReceipt { get; set; }

        public bool IsDiscounted { get; set; }

        public bool OrderNoVisible { get; set; }

        public decimal Price { get; set; }

        public decimal TaxAmount { get; set; }

        public string VATName { get; set; }

        /// <summary>
        /// Holds the DetailReceipt sub-lines printed under this line.
        /// </summary>
        public List<DetailReceipt> DetailReceipts { get; set; }
    }
}
