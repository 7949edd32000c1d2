/*
 * A gift card row persisted through XPO: every setter goes through SetPropertyValue, so the
 * Session sees each change and writes it when it commits. The card belongs to an Order through the
 * Order-GiftCards association, whose other end is Order.GiftCards. It keeps two separate Store
 * references, Store and UseStore, next to an IsUsed flag. No balance arithmetic happens here:
 * Balance, Amount and SellPrice are plain stored decimals that other code sets.
 */
using System;
using DevExpress.Xpo;

namespace DataLayer
{
	[Serializable()]
	public class GiftCard : XPObject
	{

        private BalanceApproach _balanceApproach;
		public BalanceApproach BalanceApproach
        {
            get { return _balanceApproach; }
            set { SetPropertyValue<BalanceApproach>("BalanceApproach", ref _balanceApproach, value); }
        }

        private string _giftCardID;
		public string GiftCardID
        {
            get { return _giftCardID; }
            set { SetPropertyValue("GiftCardID", ref _giftCardID, value); }
        }

        private DateTime _transactionDate;
		public DateTime TransactionDate
        {
            get { return _transactionDate; }
            set { SetPropertyValue("TransactionDate", ref _transactionDate, value); }
        }

        private DateTime _startDate;
		public DateTime StartDate
        {
            get { return _startDate; }
            set { SetPropertyValue("StartDate", ref _startDate, value); }
        }

        private DateTime _expirationDate;
		public DateTime ExpirationDate
        {
            get { return _expirationDate; }
            set { SetPropertyValue("ExpirationDate", ref _expirationDate, value); }
        }

        private decimal _balance;
		public decimal Balance
        {
            get { return _balance; }
            set { SetPropertyValue("Balance", ref _balance, value);}
        }

        private decimal _SellPrice;
		public decimal SellPrice
        {
            get { return _SellPrice; }
            set { SetPropertyValue("SellPrice", ref _SellPrice, value); }
        }

        private BalanceApproach _isTax;
		public BalanceApproach IsTax
        {
            get { return _isTax; }
            set { SetPropertyValue<BalanceApproach>("IsTax", ref _isTax, value); }
        }

        private decimal _amount;

		public decimal Amount
        {
            get { return _amount; }
            set { SetPropertyValue("Amount", ref _amount, value); }
        }

        private Order _Order;

		/// <summary>
		/// XPO pairs the two ends of an association by this name, which must match the one on
		/// Order.GiftCards; setting Order here also places the card in that order's GiftCards
		/// collection.
		/// </summary>
		[Association("Order-GiftCards")]
        public Order Order
        {
            get { return _Order; }
            set { SetPropertyValue<Order>("Order", ref _Order, value); }
        }

        private Store _Store;
        public Store Store
        {
            get { return _Store; }
            set { SetPropertyValue<Store>("Store", ref _Store, value); }
        }

        private Store _useStore;
        public Store UseStore
        {
            get { return _useStore; }
            set { SetPropertyValue<Store>("UseStore", ref _useStore, value); }
        }

        private bool _isUsed;
        public bool IsUsed
        {
            get { return _isUsed; }
            set { SetPropertyValue<bool>("IsUsed", ref _isUsed, value); }
        }

        public GiftCard(Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // With AutoSaveOnEndEdit off, an EndEdit from a bound editor does not save the card on
            // its own. Changes stay pending until the Session commits them.
            AutoSaveOnEndEdit = false;
            
        }
	}

}
