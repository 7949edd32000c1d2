/*
 * Stores an application user: names, login name and key, password, token, role, theme settings,
 * e-mail, an id string and a yearly off-day allowance. The user owns its UserOffDay records
 * through an aggregated association, and two overrides keep them in step with it. After the user
 * is saved, each off day is saved too. After the user is loaded, the collection and every item in
 * it are reloaded from the data store.
 */
using DevExpress.Xpo;

namespace DataLayer {
    public partial class User : XPObject {
        public User(Session session)
            : base(session) {
        }

        private string _subscriptionOnlyTheme;

        public string SubscriptionOnlyTheme {
            get {
                return _subscriptionOnlyTheme;
            }
            set {
                SetPropertyValue<string>("SubscriptionOnlyTheme", ref _subscriptionOnlyTheme, value);
            }
        }

        private string _loginKey;
        public string LoginKey {
            get {
                return _loginKey;
            }
            set {
                SetPropertyValue<string>("LoginKey", ref _loginKey, value);
            }
        }

        private string _Lastname;
        public string Lastname {
            get {
                return _Lastname;
            }
            set {
                SetPropertyValue<string>("Lastname", ref _Lastname, value);
            }
        }

        private string _MiddleName;
        public string MiddleName {
            get {
                return _MiddleName;
            }
            set {
                SetPropertyValue<string>("MiddleName", ref _MiddleName, value);
            }
        }

        private string _FirstName;
        public string FirstName {
            get {
                return _FirstName;
            }
            set {
                SetPropertyValue<string>("FirstName", ref _FirstName, value);
            }
        }

        private string _LoginName;
        public string LoginName {
            get {
                return _LoginName;
            }
            set {
                SetPropertyValue<string>("LoginName", ref _LoginName, value);
            }
        }

        private string _frontendTheme;
        public string FrontendTheme {
            get {
                return _frontendTheme;
            }
            set {
                SetPropertyValue<string>("FrontendTheme", ref _frontendTheme, value);
            }
        }

        private string _backendTheme;
        public string BackendTheme {
            get {
                return _backendTheme;
            }
            set {
                SetPropertyValue<string>("BackendTheme", ref _backendTheme, value);
            }
        }

        private string _Password;
        public string Password {
            get {
                return _Password;
            }
            set {
                SetPropertyValue<string>("Password", ref _Password, value);
            }
        }

        /// <summary>
        /// Role has no member at 0, so a new user's Role lies outside the defined list until it is
        /// assigned.
        /// </summary>
        private Role _Role;

        public Role Role {
            get {
                return _Role;
            }
            set {
                SetPropertyValue<Role>("Role", ref _Role, value);
            }
        }

        private string _Token;
        public string Token {
            get {
                return _Token;
            }
            set {
                SetPropertyValue<string>("Token", ref _Token, value);
            }
        }


        /// <summary>
        /// This is the collection side of the User-Orders association; it is filled with the Order
        /// records that reference this user.
        /// </summary>
        [AssociationAttribute("User-Orders")]
        public XPCollection<Order> Orders {
            get {
                return GetCollection<Order>("Orders");
            }
        }

        private int _OffdayPeryear;
        public int OffdayPeryear {
            get {
                return _OffdayPeryear;
            }
            set {
                SetPropertyValue("OffdayPeryear", ref _OffdayPeryear, value);
            }
        }

        /// <summary>
        /// Email is initialised to string.Empty, so a new user's Email is not null.
        /// </summary>
        private string _Email = string.Empty;

        public string Email {
            get {
                return _Email;
            }
            set {
                SetPropertyValue<string>("Email", ref _Email, value);
            }
        }

        private string _uerId;

        public string UserId {
            get {
                return _uerId;
            }
            set {
                SetPropertyValue<string>("UserId", ref _uerId, value);
            }
        }

        /// <summary>
        /// Aggregated makes the off days part of this user, so XPO deletes them when the user is
        /// deleted. The association name matches UserOffDay.OffDayUser.
        /// </summary>
        [AggregatedAttribute, AssociationAttribute("OffDayUser-UserOffDays")]
        public XPCollection<UserOffDay> UserOffDays {
            get { return GetCollection<UserOffDay>("UserOffDays"); }
        }

        /// <summary>
        /// Joins the three name parts with single spaces and no trimming, and a null part becomes
        /// empty. For example, FirstName "Ann", MiddleName null and Lastname "Lee" give "Ann  Lee",
        /// with two spaces.
        /// </summary>
        public string FullUserName {
            get { return FirstName + " " + MiddleName + " " + Lastname; }
        }

        public override void AfterConstruction() {
            base.AfterConstruction();
        }

        /// <summary>
        /// Calls Save on each off day after the user has been saved, and before base.OnSaved, so
        /// changed items in the collection are saved whenever the user is, even if nobody saved
        /// them individually.
        /// </summary>
        protected override void OnSaved() {
            foreach (UserOffDay item in UserOffDays) {
                item.Save();
            }
            base.OnSaved();
        }

        /// <summary>
        /// Reload first refreshes which items belong to the collection from the data store. Each
        /// item is then reloaded so its field values also come from storage rather than from cached
        /// objects. Touching UserOffDays here loads the collection on every user load.
        /// </summary>
        protected override void OnLoaded() {
            UserOffDays.Reload();
            foreach (UserOffDay item in UserOffDays) {
                item.Reload();
            }
            base.OnLoaded();
        }
    }
}
