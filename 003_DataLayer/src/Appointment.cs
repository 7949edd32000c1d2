/*
 * Persists a scheduler appointment as an XPO object. It holds timing, text, integer label and
 * status codes, a recurrence and a reminder stored as strings, and license and store numbers.
 * Appointments and resources are linked both ways through collections, so one appointment can hold
 * many resources and one resource many appointments. ResourceId is a separate plain integer kept
 * alongside that link.
 */
using System;
using DevExpress.Xpo;
using System.ComponentModel;

namespace DataLayer
{
     /// <summary>
     /// Represents an XtraScheduler system Appointment persistent object.
     /// </summary>
    public class Appointment : XPObject
    {
        private bool _allDay;
        private string _description;
        private DateTime _finish;
        private int _label;
        private string _location;
        private string _recurrence;
        private string _reminder;
        private DateTime _start;
        private int _status;
        private string _subject;
        private int _appointmentType;
        private int _resourceId;
        private int _LicenseId;
        private int _StoreId;

        public Appointment(Session session) : base(session)
        {
        }

        public bool AllDay
        {
            get { return _allDay; }
            set { base.SetPropertyValue("AllDay", ref _allDay, value); }
        }

        /// <summary>
        /// Unlimited size maps the column to the provider's large text type, so long descriptions
        /// are not cut at XPO's default string length.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string Description
        {
            get { return _description; }
            set { base.SetPropertyValue("Description", ref _description, value); }
        }

        public DateTime Finish
        {
            get { return _finish; }
            set { base.SetPropertyValue("Finish", ref _finish, value); }
        }

        public int Label
        {
            get { return _label; }
            set { base.SetPropertyValue("Label", ref _label, value); }
        }

        public string Location
        {
            get { return _location; }
            set { base.SetPropertyValue("Location", ref _location, value); }
        }

        /// <summary>
        /// Recurrence and Reminder are also unbounded, so text of any length fits.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string Recurrence
        {
            get { return _recurrence; }
            set { base.SetPropertyValue("Recurrence", ref _recurrence, value); }
        }

        [Size(SizeAttribute.Unlimited)]
        public string Reminder
        {
            get { return _reminder; }
            set { base.SetPropertyValue("Reminder", ref _reminder, value); }
        }

        public DateTime Start
        {
            get { return _start; }
            set { base.SetPropertyValue("Start", ref _start, value); }
        }

        public int Status
        {
            get { return _status; }
            set { base.SetPropertyValue("Status", ref _status, value); }
        }

        public string Subject
        {
            get { return _subject; }
            set { base.SetPropertyValue("Subject", ref _subject, value); }
        }

        public int AppointmentType
        {
            get { return _appointmentType; }
            set { base.SetPropertyValue("AppointmentType", ref _appointmentType, value); }
        }

        public int ResourceId
        {
            get { return _resourceId; }
            set { base.SetPropertyValue("ResourceId", ref _resourceId, value); }
        }

        /// <summary>
        /// Both ends of this unnamed association are collections, which makes it many-to-many. XPO
        /// keeps the pairs in an intermediate table, and AppointmentResource.Appointments is the
        /// other end.
        /// </summary>
        [Association]
        public XPCollection<AppointmentResource> AppointmentResources
        {
            get { return GetCollection<AppointmentResource>("AppointmentResources"); }
        }

        /// <summary>
        /// This is spelled LicenseId here but LicenceId on AppointmentResource. Any code that
        /// filters both types by license must use each spelling as it stands.
        /// </summary>
        public int LicenseId
        {
            get { return _LicenseId; }
            set { base.SetPropertyValue("LicenseId", ref _LicenseId , value); }
        }

        public int StoreId
        {
            get { return _StoreId; }
            set { base.SetPropertyValue("StoreId", ref _StoreId, value); }
        }

        /// <summary>
        /// Runs only for a newly created appointment and adds nothing beyond the base call.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
