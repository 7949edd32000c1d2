/*
 * Extends Address with a corporate name and an image reference, so a corporate record carries all
 * inherited address properties. Customer can point at one through its Corporate property.
 */
namespace DataLayer
{
    using DevExpress.Xpo;
    
    /// <summary>
    /// Corporate information
    /// 
    /// Corporatie info
    /// </summary>
    public class Corporate : Address
    {
        public Corporate(Session session) : base(session) { }

        private string _corporateName;
        public string CorporateName
        {
            get { return this._corporateName; }
            set { base.SetPropertyValue<string>("CorporateName", ref _corporateName, value); }
        }
        
        private Images _image;
        public Images Image
        {
            get { return this._image; }
            set { base.SetPropertyValue<Images>("Image", ref this._image, value); }
        }
    }   
}
