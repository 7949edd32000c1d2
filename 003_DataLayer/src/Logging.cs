/*
 * One persisted log entry: the store, counter and user an event belongs to, plus its description,
 * time and application name. The ids are plain integers, not Store or User references, so XPO
 * keeps no link to those objects and does not check that they exist.
 */
using System;
using DevExpress.Xpo;

namespace DataLayer
{
	public class Logging : XPObject
	{
        private int _StoreId;
        public int StoreId
        {
			get { return _StoreId; }
            set { SetPropertyValue("StoreId", ref _StoreId, value); }
        }
        private int _CounterId;
        public int CounterId
        {
            get { return _CounterId; }
            set { SetPropertyValue("CounterId", ref _CounterId, value); }
        }
        private int _UserId;
        public int UserId
        {
            get { return _UserId; }
            set { SetPropertyValue("UserId", ref _UserId, value); }
        }
        /// <summary>
        /// No Size attribute is given here, so this column uses XPO's default string length.
        /// </summary>
        private string _EventDescription;
        public string EventDescription
        {
            get { return _EventDescription; }
            set { SetPropertyValue<string>("EventDescription", ref _EventDescription, value); }
        }
        private DateTime _DateTime;
        public DateTime DateTime
        {
            get { return _DateTime; }
            set { SetPropertyValue("DateTime", ref _DateTime, value); }
        }
        private string _ApplicationName;
        public string ApplicationName
        {
            get { return _ApplicationName; }
            set { SetPropertyValue<string>("ApplicationName", ref _ApplicationName, value); }
        }

        public Logging(Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
	}

}
