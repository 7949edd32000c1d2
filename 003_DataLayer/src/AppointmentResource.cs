/*
 * Persists a scheduler resource with a number, a name and an integer color, plus a group reference
 * and license and store numbers. Its Appointments collection is the other end of the many-to-many
 * link declared on Appointment.
 */
using DevExpress.Xpo;
namespace DataLayer
{
    /// <summary>
    /// Represents an XtraScheduler system Resource persistent object.
    /// </summary>
    public class AppointmentResource : XPObject
    {
        private AppointmentResourceGroup _Group;
        private int _color;
        private string _name;
        private int _resourceId;
        private int _LicenceId;
        private int _StoreId;

        public AppointmentResource(Session session) : base(session)
        {
        }

        public int ResourceId
        {
            get { return _resourceId; }
            set { base.SetPropertyValue("ResourceId", ref _resourceId, value); }
        }

        public string Name
        {
            get { return _name; }
            set { base.SetPropertyValue("Name", ref _name, value); }
        }

        /// <summary>
        /// Color is kept as a plain integer, so any conversion to a drawing color happens outside
        /// this class.
        /// </summary>
        public int Color
        {
            get { return _color; }
            set { base.SetPropertyValue("Color", ref _color, value); }
        }

        [Association]
        public XPCollection<Appointment> Appointments
        {
            get { return GetCollection<Appointment>("Appointments"); }
        }

        /// <summary>
        /// Group is a plain reference with no association, so a group does not list its resources.
        /// To find them, query on Group.
        /// </summary>
        public AppointmentResourceGroup Group
        {
            get { return _Group; }
            set { base.SetPropertyValue<AppointmentResourceGroup>("Group", ref _Group, value); }
        }

        public int LicenceId
        {
            get { return _LicenceId; }
            set { base.SetPropertyValue("LicenceId", ref _LicenceId, value); }
        }

        public int StoreId
        {
            get { return _StoreId; }
            set { base.SetPropertyValue("StoreId", ref _StoreId, value); }
        }

        /// <summary>
        /// Adds nothing beyond the base call.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
