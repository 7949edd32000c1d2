/*
 * Persists a single timestamp of the last successful sync. The parameterless constructor makes XPO
 * use its default session. The timestamp is DateTime.MinValue until it is set.
 */
using System;

namespace DataLayer
{
    public class Internal : DevExpress.Xpo.XPObject
    {
        public Internal() { }
        public Internal(DevExpress.Xpo.Session session) : base(session) { }

        private DateTime _LastSuccesfullEasyNowSync;

        public DateTime LastSuccesfullEasyNowSync
        {
            get { return _LastSuccesfullEasyNowSync; }
            set { SetPropertyValue("LastSuccesfullEasyNowSync", ref _LastSuccesfullEasyNowSync, value); }
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
