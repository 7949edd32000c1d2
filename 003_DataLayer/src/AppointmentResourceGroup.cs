/*
 * Persists a named group for scheduler resources, with license and store numbers and a one-byte
 * Image value. AppointmentResource points to it through its Group property, and the group holds no
 * collection back.
 */
using DevExpress.Xpo;

namespace DataLayer
{
   public class AppointmentResourceGroup : XPObject
    {
       private string _GroupName;
       private byte _Image;
       private int _StoreId;
       private int _LicenseId;

       public AppointmentResourceGroup(Session session) : base(session)
       {
       }


       public string GroupName
       {
           get { return _GroupName; }
           set { base.SetPropertyValue("GroupName", ref _GroupName, value); }
       }
       public int LicenseId
       {
           get { return _LicenseId; }
           set { base.SetPropertyValue("LicenseId", ref _LicenseId, value); }
       }
       public int StoreId
       {
           get { return _StoreId; }
           set { base.SetPropertyValue("StoreId", ref _StoreId, value); }
       }
       /// <summary>
       /// Image is a single byte, so it holds a value from 0 to 255.
       /// </summary>
       public byte Image
       {
           get { return _Image; }
           set { base.SetPropertyValue("Image", ref _Image, value); }
       }

       public override void AfterConstruction()
       {
           base.AfterConstruction();
       }
    }
}
