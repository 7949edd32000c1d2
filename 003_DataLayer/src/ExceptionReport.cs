/*
 * Persists a report payload as raw bytes, tagged with its store, counter id and report type. Every
 * setter goes through SetPropertyValue, so XPO records each change for the next save.
 */
using DevExpress.Xpo;

namespace DataLayer
{
    public class ExceptionReport : DevExpress.Xpo.XPObject
    {
        public ExceptionReport(DevExpress.Xpo.Session session) : base(session) { }

        private Store _store;
        public Store Store
        {
            get { return _store; }
            set { SetPropertyValue("Store", ref _store, value); }
        }

        private int _counterId;
        public int CounterId
        {
            get { return _counterId; }
            set { SetPropertyValue("CounterId", ref _counterId, value); }
        }

        /// <summary>
        /// XPO stores the enum as its underlying integer, so renumbering enum members changes the
        /// meaning of saved rows.
        /// </summary>
        private enumExceptionReportType _reportType;
        public enumExceptionReportType ReportType 
        {
            get { return _reportType; }
            set { SetPropertyValue("ReportType", ref _reportType, value); }
        }

        /// <summary>
        /// Nothing here checks the content or size of these bytes, and null is accepted.
        /// </summary>
        private byte[] _reportStream;
        public byte[] ReportStream
        {
            get { return _reportStream; }
            set { SetPropertyValue("ReportStream", ref _reportStream, value); }
        }
    }
}
