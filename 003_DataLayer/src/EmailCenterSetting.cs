/*
 * Persists SMTP mail settings: host, account, password, sender, port and an SSL switch. Each field
 * except Ssl starts from a public constant, so a new object is filled with defaults before any
 * value is assigned.
 */
using DevExpress;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;

namespace DataLayer
{
    public class EmailCenterSetting : DevExpress.Xpo.XPObject
    {
        public EmailCenterSetting(Session session) : base(session) { }
        /// <summary>
        /// Used by XPO when it builds the object from explicit class metadata.
        /// </summary>
        protected EmailCenterSetting(Session session, XPClassInfo classInfo) : base(session, classInfo) { }

        string _Host = strHost;
        public string Host
        {
            get { return _Host; }
            set { base.SetPropertyValue<string>("Host", ref _Host, value); }
        }

        /// <summary>
        /// Constants are copied into calling assemblies at compile time, so changing a value here
        /// needs those callers rebuilt. The constants also seed the fields around them.
        /// </summary>
        public const string strHost = @"smtp.163.com";
        public const string strAccount = @"sender@mail.example";
        public const string strPwd = @"YOUR_SMTP_PASSWORD";
        public const string strFrom = @"sender@mail.example";
        public const int intPort = 25;

        string _Account = strAccount;
        public string Account
        {
            get { return _Account; }
            set { base.SetPropertyValue<string>("Account", ref _Account, value); }
        }

        string _Password = strPwd;
        public string Password
        {
            get { return _Password; }
            set { base.SetPropertyValue<string>("Password", ref _Password, value); }
        }

        /// <summary>
        /// No constant seeds this field, so SSL starts as false.
        /// </summary>
        bool _Ssl;
        public bool Ssl
        {
            get { return _Ssl; }
            set { base.SetPropertyValue<bool>("Ssl", ref _Ssl, value); }
        }

        string _From = strFrom;
        public string From
        {
            get { return _From; }
            set { base.SetPropertyValue<string>("From", ref _From, value); }
        }

        int _Port = intPort;
        public int Port
        {
            get { return _Port; }
            set { base.SetPropertyValue<int>("Port", ref _Port, value); }
        }        

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        /// <summary>
        /// Empty override: the base class's end-edit action does not run for this type.
        /// </summary>
        protected override void DoEndEditAction()
        {
        }
    }
}
