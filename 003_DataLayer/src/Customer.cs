/*
 * Persists a customer on top of Address: names, dates, membership and store ids, status, gender
 * and external login fields, plus one-to-many collections of orders, custom field values and other
 * child records. Collections come from GetCollection and are keyed by association names that must
 * match the attribute on the child class, as CustomFieldValue and TanningHistory do.
 * TanningIntakeData is a one-to-one link kept in step by hand with TanningIntakeData.Customer, and
 * each setter updates the other side. DisplayStatus is the only member that reads resources, and
 * it caches a translated status text.
 */
using System;
using DevExpress;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using System.Resources;
using DataLayer.Attributes;

namespace DataLayer
{
    /// <summary>
    /// ParentTable mapping stores Customer's own columns in the parent class's table rather than a
    /// separate one. The Excel attributes below give fields a View caption and, on some, a Required
    /// flag.
    /// </summary>
    [MapInheritance(MapInheritanceType.ParentTable)]
    [ExcelObject("B8BEEE65-311C-4445-ABA2-63F9A91BED85")]
    public class Customer : Address
    {
        public Customer(Session session) : base(session) { }

        public string FullName
        {
            // Null parts become empty strings, so a missing middle name leaves two spaces: "Ann",
            // null and "Lee" give "Ann  Lee".
            get { return this.FirstName + " " + this.MiddleName + " " + this.LastName; }
        }

        [Excel(View = "First Name", Required = true)]
        public string FirstName
        {
            get { return this._FirstName; }
            set { base.SetPropertyValue<string>("FirstName", ref this._FirstName, value); }
        }

        [Excel(View = "Middle Name")]
        public string MiddleName
        {
            get { return this._MiddleName; }
            set { base.SetPropertyValue<string>("MiddleName", ref this._MiddleName, value); }
        }

        [Excel(View = "Last Name", Required = true)]
        public string LastName
        {
            get { return this._LastName; }
            set { base.SetPropertyValue<string>("LastName", ref this._LastName, value); }
        }

        [Excel(View = "Birth Date")]
        public DateTime BirthDate
        {
            get { return this._BirthDate; }
            set { base.SetPropertyValue<DateTime>("BirthDate", ref this._BirthDate, value); }
        }

        private string _FirstName;
        private string _LastName;
        private string _MiddleName;
        private DateTime _BirthDate;

        public DateTime LastVisited
        {
            get { return _LastVisited; }
            set { SetPropertyValue("LastVisited", ref _LastVisited, value); }
        }

        /// <summary>
        /// New objects start with their construction time as the registration date.
        /// </summary>
        DateTime _RegistDate = DateTime.Now;
        public DateTime RegistDate
        {
            get { return _RegistDate; }
            set { SetPropertyValue("RegistDate", ref _RegistDate, value); }
        }
        
        private string _bankAccount;
        public string BankAccount
        {
            get { return this._bankAccount; }
            set { SetPropertyValue<string>("BankAccount", ref this._bankAccount, value); }
        }

        private DateTime _LastVisited;

        /// <summary>
        /// A plain int, not a reference to a Store object.
        /// </summary>
        public int StoreId
        {
            get { return this._StoreId; }
            set { base.SetPropertyValue<int>("StoreId", ref this._StoreId, value); }
        }

        private int _StoreId;

        public string MemberID
        {
            get { return this._MemberId; }
            set { base.SetPropertyValue<string>("MemberID", ref this._MemberId, value); }
        }

        private string _MemberId;

        /// <summary>
        /// Static and writable, so it is shared by every Customer and a change affects all
        /// instances; nothing in this class reads it.
        /// </summary>
        public static string MemberIdPrefix = "MID";

        /// <summary>
        /// Each new object gets a fresh random Guid as its default.
        /// </summary>
        Guid _UniqueId = Guid.NewGuid();
        public Guid UniqueId
        {
            get { return _UniqueId; }
            set { base.SetPropertyValue<Guid>("UniqueId", ref this._UniqueId, value); }
        }        

        /// <summary>
        /// Paired with CustomFieldValue.Customer through the shared association name, so adding a
        /// value here and setting its Customer describe the same link.
        /// </summary>
        [Association(@"Customer-CustomFieldValues")]
        public XPCollection<CustomFieldValue> CustomFieldValues
        {
            get
            {
                return base.GetCollection<CustomFieldValue>("CustomFieldValues");
            }
        }

        [Association(@"Customer-AutoPayments")]
        public XPCollection<AutoPayment> AutoPayments
        {
            get
            {
                return base.GetCollection<AutoPayment>("AutoPayments");
            }
        }


        [Association(@"Customer-Orders")]
        public XPCollection<Order> Orders
        {
            get { return base.GetCollection<Order>("Orders"); }
        }

        [Association(@"Customer-BodyCompositions")]
        public XPCollection<BodyComposition> BodyCompositions
        {
            get { return base.GetCollection<BodyComposition>("BodyCompositions"); }
        }

        [Association(@"Customer-BodySizes")]
        public XPCollection<BodySize> BodySizes
        {
            get { return base.GetCollection<BodySize>("BodySizes"); }
        }

        [Association(@"Customer-NewIntakes")]
        public XPCollection<NewIntake> NewIntakes
        {
            get { return base.GetCollection<NewIntake>("NewIntakes"); }
        }

        private Images _Image;
        public Images Image
        {
            get { return this._Image; }
            set { base.SetPropertyValue<Images>("Image", ref this._Image, value); }
        }

        /// <summary>
        /// A plain reference with no association, so Corporate keeps no collection of its
        /// customers.
        /// </summary>
        private Corporate _corporate;
        public Corporate Corporate
        {
            get { return this._corporate; }
            set { base.SetPropertyValue<Corporate>("Corporate", ref this._corporate, value); }
        }

        private DateTime _ChangeDate;
        public DateTime ChangeDate
        {
            get { return this._ChangeDate; }
            set { base.SetPropertyValue("ChangeDate", ref this._ChangeDate, value); }
        }

        private Status _status;

        public Status Status
        {
            get { return this._status; }
            set { base.SetPropertyValue<Status>("Status", ref this._status, value); }
        }

        private bool _planEasySynced;
        public bool PlanEasySynced
        {
            get { return _planEasySynced; }
            set { base.SetPropertyValue<bool>("PlanEasySynced", ref this._planEasySynced, value); }
        }

        private DateTime _cancelDate;
        public DateTime CancelDate
        {
            get { return this._cancelDate; }
            set { base.SetPropertyValue("CancelDate", ref this._cancelDate, value); }
        }

        private string _displayStatus;
        [NonPersistent]
        public string DisplayStatus
        {
            get
            {
                // A new ResourceManager is built on every read, even when the cached text is
                // returned.
                ResourceManager resMgr = new ResourceManager(typeof(DataLayer.Resources.GlobalStrings));
                // Only a null or empty cache triggers a lookup. If the resources have no "Status_"
                // entry for the current status, GetString returns null and the lookup repeats on
                // the next read. Once a text is cached, later Status changes do not replace it
                // unless the setter clears it.
                if (string.IsNullOrEmpty(this._displayStatus))
                {
                    this._displayStatus = resMgr.GetString("Status_" + this.Status);
                }
                return this._displayStatus;
            }
            // Assigning changes only the in-memory cache; the value is not persisted and no change
            // notification is raised.
            set { this._displayStatus = value; }
        }

        private enumGender _gender;
        public enumGender Gender
        {
            get { return this._gender; }
            set { base.SetPropertyValue<enumGender>("Gender", ref this._gender, value); }
        }

        /// <summary>
        /// Size(200) sets the stored column length to 200 characters.
        /// </summary>
        [Size(200)]
        public string OptionalId
        {
            get { return this._optionalId; }
            set { base.SetPropertyValue<string>("OptionalId", ref this._optionalId, value); }
        }

        private string _optionalId;

        TanningIntakeData tanningIntakeData;
        public TanningIntakeData TanningIntakeData
        {
            get
            {
                return tanningIntakeData;
            }
            set
            {
                // Returning early on the same instance stops the mutual recursion with
                // TanningIntakeData.Customer, whose setter calls back into this one.
                if (object.ReferenceEquals(tanningIntakeData, value))
                    return;

                var prevIntake = this.tanningIntakeData;
                // The new value is stored before the other side is touched, so the call-back hits
                // the early return above. For example, when customer C takes intake D, D.Customer
                // = C runs D's setter, which sets C.TanningIntakeData = D again and returns at
                // once.
                this.tanningIntakeData = value;
                // The old intake is detached only if it still points at this customer, so an
                // intake already moved to another customer is left alone.
                if ((prevIntake != null) && (object.ReferenceEquals(prevIntake.Customer, this)))
                {
                    prevIntake.Customer = null;
                }

                if (this.tanningIntakeData != null)
                {
                    this.tanningIntakeData.Customer = this;
                }

                // Raised by hand because SetPropertyValue is not used here; OnChanged is what
                // reports the change to XPO.
                OnChanged("TanningIntakeData");
            }
        }

        /// <summary>
        /// Paired with TanningHistory.Customer under the same association name.
        /// </summary>
        [Association(@"Customer-TanningHistories")]
        public XPCollection<TanningHistory> TanningHistories
        {
            get
            {
                return base.GetCollection<TanningHistory>("TanningHistories");
            }
        }

        private string _planEasyNowUserName;

        /// <summary>
        /// Size(500) sets the stored column length to 500 characters.
        /// </summary>
        [Size(500)]
        public string PlanEasyNowUserName
        {
            get { return _planEasyNowUserName; }
            set { base.SetPropertyValue<string>("PlanEasyNowUserName", ref this._planEasyNowUserName, value); }
        }

        private string _planEasyNowPassword;

        [Size(500)]
        public string PlanEasyNowPassword
        {
            get { return _planEasyNowPassword; }
            set { base.SetPropertyValue<string>("PlanEasyNowPassword", ref this._planEasyNowPassword, value); }
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
