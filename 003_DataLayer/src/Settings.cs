/*
 * Stores name/value string pairs, one pair per XPO record, each string capped at the default
 * column length of 100 characters.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;

namespace DataLayer
{
    public class Settings : XPObject
    {
        /// <summary>
        /// Static fields are shared by every instance and are not mapped to columns, so these two
        /// names exist only in memory.
        /// </summary>
        public static string DymoPrinter = "DYMOPRINTER";
        public static string DefaultPrinter = "DEFAULTPRINTER";

        private string _Name;
        public string Name
        {
            set { SetPropertyValue<string>("Name", ref _Name, value); }
            get { return _Name; }
        }
        private string _Value;
        public string Value
        {
            set { SetPropertyValue<string>("Value", ref _Value, value); }
            get { return _Value; }
        }


        public Settings(Session session) : base(session) { }


        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
