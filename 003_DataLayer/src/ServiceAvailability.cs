/*
 * Stores one calendar-style entry tying a Store and a Product to a time span, with a subject, an
 * all-day flag, a colour, recurrence and reminder text, integer type and status codes, a
 * description and a current-day flag. Every property is a plain XPO persistent field written
 * through SetPropertyValue; the class adds no validation or derived values.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;

namespace DataLayer
{
    public class ServiceAvailability : XPObject
    {
        public ServiceAvailability(Session session) : base(session) { }

        private Store _store;
        public Store Store
        {
            get { return _store; }
            set { SetPropertyValue<Store>("Store", ref _store, value); }
        }

        private Product _product;
        public Product Product
        {
            get { return _product; }
            set { SetPropertyValue<Product>("Product", ref _product, value); }
        }

        /// <summary>
        /// StartDate and EndDate are non-nullable, so an unset date reads as DateTime.MinValue;
        /// keeping the two dates in order is left to the caller.
        /// </summary>
        private DateTime _startDate;
        public DateTime StartDate
        {
            get { return _startDate; }
            set { SetPropertyValue("StartDate", ref _startDate, value); }
        }

        private DateTime _endDate;
        public DateTime EndDate
        {
            get { return _endDate; }
            set { SetPropertyValue("EndDate", ref _endDate, value); }
        }
        /// <summary>
        /// Subject allows 8000 characters, well above the 100-character default that BackColor
        /// below gets.
        /// </summary>
        private string _subject;
        [DevExpress.Xpo.Size(8000)]
        public string Subject
        {
            get { return _subject;}
            set { SetPropertyValue<string>("Subject", ref _subject, value); }
        }

        private bool _allDay;
        public bool AllDay
        {
            get { return _allDay; }
            set { SetPropertyValue<bool>("AllDay", ref _allDay, value); }
        }
        private string _backColor;
        public string BackColor
        {
            get { return _backColor; }
            set { SetPropertyValue<string>("BackColor", ref _backColor, value); }
        }

        /// <summary>
        /// Size(-1) asks for an unlimited-length column, so recurrence text of any length fits;
        /// ReminderInfor and Description use the same setting.
        /// </summary>
        private string _recurrenceInfo;
        [DevExpress.Xpo.Size(-1)]
        public string RecurrenceInfo
        {
            get { return _recurrenceInfo; }
            set { SetPropertyValue<string>("RecurrenceInfo", ref _recurrenceInfo, value); }
        }

        private string _reminderInfor;
        [DevExpress.Xpo.Size(-1)]
        public string ReminderInfor
        {
            get { return _reminderInfor; }
            set { SetPropertyValue<string>("ReminderInfor", ref _reminderInfor, value); }
        }

        private int _eventType;
        /// <summary>
        /// EventType and Status are bare integers with no enum or range check in this class; both
        /// read 0 on a new record.
        /// </summary>
        public int EventType
        {
            get { return _eventType; }
            set { SetPropertyValue("EventType", ref _eventType, value); }
        }

        private int _status;
        public int Status
        {
            get { return _status; }
            set { SetPropertyValue("Status", ref _status, value); }
        }

        private string _description;
        [DevExpress.Xpo.Size(-1)]
        public string Description
        {
            get { return _description; }
            set { SetPropertyValue<string>("Description", ref _description, value); }
        }

        private bool _currentDay;
        public bool CurrentDay
        {
            get { return _currentDay; }
            set { SetPropertyValue<bool>("CurrentDay", ref _currentDay, value); }
        }

        /// <summary>
        /// Only forwards to the base, so every field of a new entry starts at its type default.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
