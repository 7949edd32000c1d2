/*
 * Stores a form layout as a raw byte array in one persisted row. AutoSaveOnEndEdit is off, so the
 * row is written only when its Session commits.
 */
using DevExpress.Xpo;

namespace DataLayer
{
    public class LayoutFormStream : XPObject
    {
        private byte[] _layoutFormStreams;
        public byte[] LayoutFormStreams
        {
            get { return _layoutFormStreams; }
            set { SetPropertyValue<byte[]>("LayoutFormStreams", ref _layoutFormStreams, value); }
        }

        public LayoutFormStream(Session session):base(session)
        {
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
            AutoSaveOnEndEdit = false;
        }
    }
}
