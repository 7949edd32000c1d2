/*
 * Records one installment of an automatic payment as an XPO object. It links to the order
 * subscription, customer and product, and holds the amount with its tax, VAT name and percentage,
 * a set of dates, and status and period enums. ShortDate is worked out from PaidDate on each read
 * and has no backing field.
 */
using System;
using DevExpress.Xpo;

namespace DataLayer
{
    public class AutoPayment : XPObject
    {
        private decimal _Percentage;
        private decimal _TaxAmount;
        private string _VATName;
        private decimal _amount;
        private DateTime _canceleDate;
        private Customer _customer;
        private DateTime _dueDate;
        private DateTime _exportDate;
        private int _installmentNum;
        private OrderSubscription _orderSubscription;
        private DateTime _paidDate;
        private enumPaymentPeriod _paymentPeriod;
        private enumPaymentStatus _paymentStatus;
        private Product _product;
        private DateTime _submitDate;

        public AutoPayment(Session session) : base(session)
        {
        }

        /// <summary>
        /// XPO pairs this reference with the opposite end of the association that has the same
        /// name. That name must not change on one side alone, and the same holds for Customer and
        /// Product below.
        /// </summary>
        [Association("OrderSubscription-AutoPayments")]
        public OrderSubscription OrderSubscription
        {
            get { return _orderSubscription; }
            set { base.SetPropertyValue("OrderSubscription", ref _orderSubscription, value); }
        }

        [Association("Customer-AutoPayments")]
        public Customer Customer
        {
            get { return _customer; }
            set { base.SetPropertyValue("Customer", ref _customer, value); }
        }

        [Association("Product-AutoPayments")]
        public Product Product
        {
            get { return _product; }
            set { base.SetPropertyValue("Product", ref _product, value); }
        }

        public int InstallmentNum
        {
            get { return _installmentNum; }
            set { base.SetPropertyValue("InstallmentNum", ref _installmentNum, value); }
        }

        /// <summary>
        /// 提交日期，每次extend后此日期更改
        /// </summary>
        public DateTime SubmitDate
        {
            get { return _submitDate; }
            set { base.SetPropertyValue("SubmitDate", ref _submitDate, value); }
        }

        /// <summary>
        /// 取消日期才是真正取消时的日期，此日期不允许改动
        /// </summary>
        public DateTime CanceleDate
        {
            get { return _canceleDate; }
            set { base.SetPropertyValue("CanceleDate", ref _canceleDate, value); }
        }

        /// <summary>
        /// 管理费
        /// </summary>
        public decimal Amount
        {
            // Amount and TaxAmount are stored separately. Nothing here computes one from the other
            // or from Percentage.
            get { return _amount; }
            set { base.SetPropertyValue("Amount", ref _amount, value); }
        }

        /// <summary>
        /// 税金
        /// </summary>
        public decimal TaxAmount
        {
            get { return _TaxAmount; }
            set { base.SetPropertyValue("TaxAmount", ref _TaxAmount, value); }
        }

        public string VATName
        {
            get { return _VATName; }
            set { base.SetPropertyValue("VATName", ref _VATName, value); }
        }

        /// <summary>
        /// Percentage is stored beside VATName exactly as given, with no rounding or range check.
        /// </summary>
        public decimal Percentage
        {
            get { return _Percentage; }
            set { base.SetPropertyValue("Percentage", ref _Percentage, value); }
        }

        /// <summary>
        /// DateTime fields default to DateTime.MinValue until set. An unset DueDate, PaidDate,
        /// ExportDate or CanceleDate therefore reads as that value rather than null.
        /// </summary>
        public DateTime DueDate
        {
            get { return _dueDate; }
            set { base.SetPropertyValue("DueDate", ref _dueDate, value); }
        }

        /// <summary>
        /// 所有状态改变的日期
        /// </summary>
        public DateTime PaidDate
        {
            get { return _paidDate; }
            set { base.SetPropertyValue("PaidDate", ref _paidDate, value); }
        }

        /// <summary>
        /// 提交状态改变时的日期
        /// </summary>
        public DateTime ShortDate
        {
            // Drops the time of day from PaidDate, so a payment marked at 14:30 gives the same day
            // at 00:00, and payments on one day compare equal.
            get { return this.PaidDate.Date; }
        }

        /// <summary>
        /// 导出日期，导出后此日期不允许改动
        /// </summary>
        public DateTime ExportDate
        {
            get { return _exportDate; }
            set { base.SetPropertyValue("ExportDate", ref _exportDate, value); }
        }

        /// <summary>
        /// 每次自动付款的状态信息
        /// </summary>
        public enumPaymentStatus PaymentStatus
        {
            // Status and period are enums, so they are stored by their underlying integer value.
            // Reordering enum members would change the meaning of stored rows.
            get { return _paymentStatus; }
            set { base.SetPropertyValue("PaymentStatus", ref _paymentStatus, value); }
        }

        /// <summary>
        /// 付款时间
        /// </summary>
        public enumPaymentPeriod PaymentPeriod
        {
            get { return _paymentPeriod; }
            set { base.SetPropertyValue("PaymentPeriod", ref _paymentPeriod, value); }
        }
    }
}
