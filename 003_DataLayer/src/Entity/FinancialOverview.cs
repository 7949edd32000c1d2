/*
 * Collects one store's financial totals for display. Most categories pair an int quantity with a
 * decimal value, for example soldProductQuantity with soldProductSellPrice. Nothing here computes
 * or checks these figures, so they are only as consistent as the code that fills them.
 */
using System.Collections.Generic;
using DevExpress.Xpo;

namespace DataLayer.Entity
{
    public class FinancialOverview
    {
        public Store Store { get; set; }

        public int soldProductQuantity { get; set; }

        public decimal soldProductSellPrice { get; set; }

        public int soldSubscriptionsQuantity { get; set; }

        public decimal soldSubscriptionsSellPrice { get; set; }

        public int paidInstallMentsQuantity { get; set; }

        public decimal paidInstallMentsValue { get; set; }

        public int unpaidInstallMentsQuantity { get; set; }

        public decimal unpaidInstallMentsValue { get; set; }

        public int stockQuantity { get; set; }

        public decimal stockValue { get; set; }

        public int allQuantity { get; set; }

        public decimal allPurchaseValue { get; set; }

        /// <summary>
        /// Holds per-VAT totals and stays null until assigned, so callers must set it before
        /// iterating.
        /// </summary>
        public List<VATTotal> VATTotal { get; set; }

        public int OnAccountOrderCount { get; set; }

        public decimal OnAccountAmount { get; set; }

        public decimal PointsValue { get; set; }

        public int Points { get; set; }

        public string OID { get; set; }
    }
}
