/*
 * One persisted change to a customer's points, with the reason, the time, the store and the number
 * of points. Customer and Store are plain references with no association declared, so no
 * collection on their side is kept in step with these rows.
 */
using System;
using DevExpress.Xpo;

namespace DataLayer
{
	public class PointsHistory : XPObject
	{
		Customer _customer;
		public Customer Customer
        {
            get { return _customer; }
            set { SetPropertyValue("Customer", ref _customer, value); }
        }

		string _reason;
		/// <summary>
		/// Size(1000) sets the stored column to 1000 characters for the reason text.
		/// </summary>
		[Size(1000)]
		public string Reason
        {
            get { return _reason; }
            set { SetPropertyValue("Reason", ref _reason, value); }
        }

		DateTime _updateDate;
		public DateTime UpdateDate
        {
            get { return _updateDate; }
            set { SetPropertyValue("UpdateDate", ref _updateDate, value); }
        }

		private int _points;
		public int Points
        {
            get { return _points; }
            set { SetPropertyValue("Points", ref _points, value); }
        }

        private Store _store;
        public Store Store
        {
            get { return _store; }
            set { SetPropertyValue<Store>("Store", ref _store, value); }
        }

        public PointsHistory(Session session) : base(session) { }
	}
}
