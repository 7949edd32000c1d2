/*
 * Stores a postal and contact address as a persistent XPO object. Most properties carry two Excel
 * attributes, one for each of two class GUIDs, so the same field takes part in the Excel mapping
 * for both. On those attributes, View gives a column label and Path points into a referenced
 * object. The two contact names carry no Excel attribute and so are in neither mapping.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DataLayer.Attributes;

namespace DataLayer
{
    public class Address : XPObject
    {
        private string _City;
        private string _ContactName1;
        private string _ContactName2;
        private Country _Country;
        private string _Email1;
        private string _Email2;
        private string _HouseNumber;
        private string _PhoneNumber1;
        private string _PhoneNumber2;
        private string _Street;
        private string _ZipCode;

        public Address(Session session) : base(session)
        {
        }

        /// <summary>
        /// Protected, so only derived classes can build an Address against class metadata they
        /// supply.
        /// </summary>
        protected Address(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo)
        {
        }

        /// <summary>
        /// Two attributes with different ClassGuid values are allowed here because ExcelAttribute
        /// is declared with AllowMultiple.
        /// </summary>
        [Excel(ClassGuid = "D42EAC91-4BFF-4E6A-9D20-200038414FB0")]
        [Excel(ClassGuid = "B8BEEE65-311C-4445-ABA2-63F9A91BED85")]
        public string Street
        {
            get { return _Street; }
            set { base.SetPropertyValue("Street", ref _Street, value); }
        }

        /// <summary>
        /// View gives the label text with a space in it. Where View is omitted, as on Street, the
        /// attribute's View stays null.
        /// </summary>
        [Excel(ClassGuid = "B8BEEE65-311C-4445-ABA2-63F9A91BED85",View="House Number")]
        [Excel(ClassGuid = "D42EAC91-4BFF-4E6A-9D20-200038414FB0", View="House Number")]
        public string HouseNumber
        {
            get { return _HouseNumber; }
            set { base.SetPropertyValue("HouseNumber", ref _HouseNumber, value); }
        }

        [Excel(ClassGuid = "D42EAC91-4BFF-4E6A-9D20-200038414FB0", View = "Zip Code")]
        [Excel(ClassGuid = "B8BEEE65-311C-4445-ABA2-63F9A91BED85", View = "Zip Code")]
        public string ZipCode
        {
            get { return _ZipCode; }
            set { base.SetPropertyValue("ZipCode", ref _ZipCode, value); }
        }

        [Excel(ClassGuid = "D42EAC91-4BFF-4E6A-9D20-200038414FB0")]
        [Excel(ClassGuid = "B8BEEE65-311C-4445-ABA2-63F9A91BED85")]
        public string City
        {
            get { return _City; }
            set { base.SetPropertyValue("City", ref _City, value); }
        }

        /// <summary>
        /// Path names CountryName, so the mapping refers to that member of the referenced Country
        /// rather than to the Country object itself.
        /// </summary>
        [Excel(ClassGuid = "B8BEEE65-311C-4445-ABA2-63F9A91BED85",Path = "CountryName")]
        [Excel(ClassGuid = "D42EAC91-4BFF-4E6A-9D20-200038414FB0",Path="CountryName")]
        public Country Country
        {
            get { return _Country; }
            set { base.SetPropertyValue("Country", ref _Country, value); }
        }
        
        [Excel(ClassGuid = "D42EAC91-4BFF-4E6A-9D20-200038414FB0",View="Phone Number1")]
        [Excel(ClassGuid = "B8BEEE65-311C-4445-ABA2-63F9A91BED85", View = "Phone Number1")]
        public string PhoneNumber1
        {
            get { return _PhoneNumber1; }
            set { base.SetPropertyValue("PhoneNumber1", ref _PhoneNumber1, value); }
        }

        [Excel(ClassGuid = "B8BEEE65-311C-4445-ABA2-63F9A91BED85", View = "Phone Number2")]
        [Excel(ClassGuid = "D42EAC91-4BFF-4E6A-9D20-200038414FB0",View="Phone Number2")]
        public string PhoneNumber2
        {
            get { return _PhoneNumber2; }
            set { base.SetPropertyValue("PhoneNumber2", ref _PhoneNumber2, value); }
        }

        [Excel(ClassGuid = "B8BEEE65-311C-4445-ABA2-63F9A91BED85")]
        [Excel(ClassGuid = "D42EAC91-4BFF-4E6A-9D20-200038414FB0")]
        public string Email1
        {
            get { return _Email1; }
            set { base.SetPropertyValue("Email1", ref _Email1, value); }
        }
        [Excel(ClassGuid = "B8BEEE65-311C-4445-ABA2-63F9A91BED85")]
        [Excel(ClassGuid = "D42EAC91-4BFF-4E6A-9D20-200038414FB0")]
        public string Email2
        {
            get { return _Email2; }
            set { base.SetPropertyValue("Email2", ref _Email2, value); }
        }

        /// <summary>
        /// With no Excel attribute, ContactName1 and ContactName2 are left out of both Excel
        /// mappings.
        /// </summary>
        public string ContactName1
        {
            get { return _ContactName1; }
            set { base.SetPropertyValue("ContactName1", ref _ContactName1, value); }
        }

        public string ContactName2
        {
            get { return _ContactName2; }
            set { base.SetPropertyValue("ContactName2", ref _ContactName2, value); }
        }

        /// <summary>
        /// XPO calls AfterConstruction only when a new object is created, not when one is loaded.
        /// This override adds nothing beyond the base call.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
