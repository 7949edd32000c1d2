/*
 * Holds one user's schedule for emailing a report: which report type, its parameters as XML, how
 * often to send it, when to send it, and when it was last sent. The fields start with defaults, so
 * a new record is weekly with an empty parameter string.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;


namespace DataLayer
{
    public class ReportEmailingInfo : XPObject
    {
        enumReportType _Report;
        User _User;
        /// <summary>
        /// Starts as DateTime.MinValue until a send time is stored.
        /// </summary>
        DateTime _lastSendTime;
        /// <summary>
        /// Starts empty rather than null, so reading ParameterXml on a new record does not yield
        /// null.
        /// </summary>
        string _ParameterXml = string.Empty;
        enumSendPeriod _SendPeriod = enumSendPeriod.Weekly;
        /// <summary>
        /// Every new record gets this same fixed DateTime, whose time part is 09:00, until SendTime
        /// is set.
        /// </summary>
        DateTime _SendTime = new DateTime(2011, 9, 9, 9, 0, 0);


        public ReportEmailingInfo(Session session)
            : base(session)
        {
        }
        /// <summary>
        /// Size(-1) maps to an unlimited-length column, so long parameter XML is not cut to XPO's
        /// default string length.
        /// </summary>
        [Size(-1)]
        public string ParameterXml
        {
            set { SetPropertyValue<string>("ParameterXml", ref _ParameterXml, value); }
            get { return _ParameterXml; }
        }

        public enumReportType Report
        {
            set { SetPropertyValue<enumReportType>("Report", ref _Report, value); }
            get { return _Report; }
        }
        public User User
        {
            set { SetPropertyValue<User>("User", ref _User, value); }
            get { return _User; }
        }
        public DateTime SendTime
        {
            set { SetPropertyValue<DateTime>("SendTime", ref _SendTime, value); }
            get { return _SendTime; }
        }

        public enumSendPeriod SendPeriod
        {
            set { SetPropertyValue<enumSendPeriod>("SendPeriod", ref _SendPeriod, value); }
            get { return _SendPeriod; }
        }

        public DateTime LastSendTime
        {
            set { SetPropertyValue<DateTime>("LastSendTime", ref _lastSendTime, value); }
            get { return _lastSendTime; }
        }



        protected override void DoEndEditAction()
        {





        }
    }
}
