/*
 * Persists one hour-registration entry: which employee, at which store, when, and an integer entry
 * type. Each setter goes through SetPropertyValue, so XPO tracks the change.
 */
using System;

namespace DataLayer
{
    public class EmployeeHourRegistration : DevExpress.Xpo.XPObject
    {
        public EmployeeHourRegistration(DevExpress.Xpo.Session session) : base(session) { }

        private User _Employee;

        public User Employee
        {
            get { return _Employee; }
            set { SetPropertyValue("Employee", ref _Employee, value); }
        }

        private Store _Store;

        public Store Store
        {
            get { return _Store; }
            set { SetPropertyValue("Store", ref _Store, value); }
        }

        private DateTime _entryDateTime;

        public DateTime EntryDateTime
        {
            get { return _entryDateTime; }
            set { SetPropertyValue("EntryDateTime", ref _entryDateTime, value); }
        }

        /// <summary>
        /// A plain integer; this class neither defines nor checks its allowed values.
        /// </summary>
        private int _entryType;

        public int EntryType
        {
            get { return _entryType; }
            set { SetPropertyValue("EntryType", ref _entryType, value); }
        }

        /// <summary>
        /// XPO calls this only for newly created objects, not for loaded ones. It currently just
        /// runs the base behaviour, so new entries keep default field values.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
