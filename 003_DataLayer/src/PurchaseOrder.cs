/*
 * Stores a purchase order from a Supplier, with its id, reference and date, and owns its
 * PurchaseHistory lines through an aggregated association. Saving an order also saves each of its
 * lines, and loading an order reloads each line from the database. As a result, a line's state
 * follows its order's save and load cycle.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DataLayer;



namespace DataLayer
{
    public class PurchaseOrder : XPObject
    {
        DateTime _PurchaseDate;
        string _PurchaseOrderId;
        string _Reference;
        Supplier _Supplier;

        public PurchaseOrder(Session session)
            : base(session)
        {
        }

        [Association("Supplier-PurchaseOrders")]
        public Supplier Supplier
        {
            get { return _Supplier; }
            set { SetPropertyValue<Supplier>("Supplier", ref _Supplier, value); }
        }


        public string PurchaseOrderId
        {
            set
            {

                SetPropertyValue<string>("PurchaseOrderId", ref _PurchaseOrderId, value);
            }
            get
            {
                return _PurchaseOrderId;
            }
        }

        public string Reference
        {

            set { SetPropertyValue<string>("Reference", ref _Reference, value); }
            get { return _Reference; }


        }


        public DateTime PurchaseDate
        {
            set { SetPropertyValue<DateTime>("PurchaseDate", ref _PurchaseDate, value); }
            get { return _PurchaseDate; }
        }

        /// <summary>
        /// Aggregated makes the lines part of the order, so deleting the order deletes them too.
        /// The name matches PurchaseHistory.PurchaseOrder.
        /// </summary>
        [Association("PurchaseOrder-PurchaseHistorys")]
        [Aggregated]
        public XPCollection<PurchaseHistory> PurchaseHistorys
        {
            get
            {
                // GetCollection returns the session-bound collection for this association and
                // loads it on first access.
                return GetCollection<PurchaseHistory>("PurchaseHistorys");
            }
        }


        public override void AfterConstruction()
        {

            base.AfterConstruction();
        }

        /// <summary>
        /// Runs after the order itself is saved and calls Save on every line, so lines edited
        /// through the collection are persisted with it, one Save call per line.
        /// </summary>
        protected override void OnSaved()
        {
            foreach (PurchaseHistory purchaseHistory in PurchaseHistorys)
            {
                purchaseHistory.Save();
            }
            base.OnSaved();
        }

        /// <summary>
        /// Reloading every line pulls the whole collection from the database each time an order
        /// loads and drops any unsaved in-memory changes to those lines in this session.
        /// </summary>
        protected override void OnLoaded()
        {
            foreach (PurchaseHistory purchaseHistory in PurchaseHistorys)
            {
                purchaseHistory.Reload();
            }
            base.OnLoaded();
        }
    }


}
