/*
 * Stores one stock line of a purchase: a Product bought for PurchasePrice in PurchaseAmount units
 * on PurchaseDate at a Store, with an optional ExpirationDate. The PurchaseOrder property is this
 * line's end of the order's aggregated association, so the line belongs to and is saved through
 * that order. Sold and RemoveStock record quantities taken out, and CurrentStock derives the
 * remainder from the three counts.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DataLayer;
namespace DataLayer
{
    public class PurchaseHistory : XPObject
    {
        DateTime? _ExpirationDate;
        Product _Product;
        int _PurchaseAmount;
        DateTime _PurchaseDate;
        PurchaseOrder _PurchaseOrder;
        decimal _PurchasePrice;
        int _Sold;
        int _TempOrder;
        /// <summary>
        /// A second order reference with no association attribute, so setting it does not add this
        /// line to that order's PurchaseHistorys collection.
        /// </summary>
        PurchaseOrder _histroryPurchaseOrder;
        int _removeStock;
        Store _store;

        public PurchaseHistory(Session session)
            : base(session)
        {
        }
        /// <summary>
        /// Must match the association name on PurchaseOrder.PurchaseHistorys; XPO keeps that
        /// collection and this reference in step.
        /// </summary>
        [Association("PurchaseOrder-PurchaseHistorys")]
        public PurchaseOrder PurchaseOrder
        {
            get { return _PurchaseOrder; }
            set { SetPropertyValue<PurchaseOrder>("PurchaseOrder", ref _PurchaseOrder, value); }
        }

        /// <summary>
        /// Persisted under the member name "tempOrder"; the setter passes that exact name, so
        /// renaming the property requires changing the string too.
        /// </summary>
        public int tempOrder
        {

            set { SetPropertyValue<int>("tempOrder", ref _TempOrder, value); }
            get { return _TempOrder; }
        }



        public PurchaseOrder HistroryPurchaseOrder
        {

            set { SetPropertyValue<PurchaseOrder>("HistroryPurchaseOrder", ref _histroryPurchaseOrder, value); }
            get { return _histroryPurchaseOrder; }


        }
        public Product Product
        {
            set { SetPropertyValue<Product>("Product", ref _Product, value); }
            get { return _Product; }
        }

        public DateTime PurchaseDate
        {
            set
            {
                SetPropertyValue<DateTime>("PurchaseDate", ref _PurchaseDate, value);
            }
            get { return _PurchaseDate; }
        }
        public decimal PurchasePrice
        {
            set
            {
                SetPropertyValue<decimal>("PurchasePrice", ref _PurchasePrice, value);
            }
            get
            {
                return _PurchasePrice;
            }
        }

        public int PurchaseAmount
        {
            set { SetPropertyValue<int>("PurchaseAmount", ref _PurchaseAmount, value); }
            get { return _PurchaseAmount; }
        }

        public int Sold
        {

            set { SetPropertyValue<int>("Sold", ref _Sold, value); }
            get { return _Sold; }

        }

        public int RemoveStock
        {
            set { SetPropertyValue<int>("RemoveStock", ref _removeStock, value); }
            get { return _removeStock; }
        }

        public Store Store
        {
            set { SetPropertyValue<Store>("Store", ref _store, value); }
            get { return _store; }
        }

        /// <summary>
        /// Read-only and computed on each read, so XPO does not store it. For example,
        /// PurchaseAmount 100, Sold 30 and RemoveStock 5 give 65. Nothing clamps the result, so it
        /// goes negative when Sold plus RemoveStock exceed PurchaseAmount.
        /// </summary>
        public int CurrentStock
        {
            get { return PurchaseAmount - Sold - RemoveStock; }
        }

        /// <summary>
        /// Nullable, so a line without an expiry stores null rather than a default date.
        /// </summary>
        public DateTime? ExpirationDate
        {
            set { SetPropertyValue("ExpirationDate", ref _ExpirationDate, value); }
            get { return _ExpirationDate; }
        }






        public override void AfterConstruction()
        {
            base.AfterConstruction();

        }

        protected override void DoEndEditAction()
        {



        }
    }



}
