/*
 * Stores one off-day entry for a User: the date, an hour count, a reason type and free-text
 * detail, the user it belongs to, the operator who recorded it and the operation date. It is the
 * child side of User's aggregated UserOffDays collection, which User saves and reloads as a whole.
 */
using System;
using DevExpress.Xpo;
namespace DataLayer {
    public partial class UserOffDay : XPObject {
        public UserOffDay(Session session) : base(session) { }
        protected UserOffDay(Session session, DevExpress.Xpo.Metadata.XPClassInfo classinfo) : base(session,classinfo) { }
        private DateTime _offDayDate;

        public DateTime OffDayDate {
            get { return _offDayDate; }
            set { SetPropertyValue("OffDayDate", ref _offDayDate, value); }
        }

        /// <summary>
        /// The hour count defaults to 1, so a new entry counts as one hour unless it is changed.
        /// </summary>
        private int _offHourCount=1;
        public int OffHourCount {
            get { return _offHourCount; }
            set { SetPropertyValue("OffHourCount", ref _offHourCount, value); }
        }

        private enumOffDayReasonType _offDayReasonTye;

        public enumOffDayReasonType OffDayReasonType {
            get { return _offDayReasonTye; }
            set { SetPropertyValue<enumOffDayReasonType>("OffDayReasonType", ref _offDayReasonTye, value); }
        }

        private string _offDayReasonDetail;

        public string OffDayReasonDetail {
            get { return _offDayReasonDetail; }
            set { SetPropertyValue<string>("OffDayReasonDetail", ref _offDayReasonDetail, value); }
        }

        private User _offDayUser;
        /// <summary>
        /// This matches User.UserOffDays, so setting it adds the entry to that user's collection.
        /// </summary>
        [Association("OffDayUser-UserOffDays")]
        public User OffDayUser {
            get { return _offDayUser; }
            set { SetPropertyValue<User>("OffDayUser", ref _offDayUser, value); }
        }

        /// <summary>
        /// This is a second User reference with no association, so User has no collection of the
        /// entries it operated.
        /// </summary>
        private User  _operator;

        public virtual User  Operator {
            get { return _operator; }
            set { SetPropertyValue<User >("Operator", ref _operator, value); }
        }

        /// <summary>
        /// The field is set to DateTime.Today, which has no time part, when the object is
        /// constructed.
        /// </summary>
        private DateTime _operationDate=DateTime.Today  ;

        public DateTime OperationDate {
            get { return _operationDate; }
            set { SetPropertyValue("OperationDate", ref _operationDate, value); }
        }

        public override void AfterConstruction() {
            base.AfterConstruction();
        }

        /// <summary>
        /// This empty override replaces the base end-of-edit action, so finishing an edit through
        /// the editable-object interface does nothing in this class. Storing the entry is left to
        /// other saves, such as the loop in User.OnSaved.
        /// </summary>
        protected override void DoEndEditAction() {
        }
    }
}
