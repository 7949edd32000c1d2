/*
 * Holds one picture per row, which ImageValueConverter converts for storage. The Delayed attribute
 * makes XPO fetch ImageFile on its first read rather than with the row.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using System.Drawing;

namespace DataLayer
{
	[MapInheritance(MapInheritanceType.ParentTable)]
	public class Images : XPObject
	{
		[ValueConverter(typeof(ImageValueConverter))]
		[Delayed]
		public Image ImageFile
		{
			get { return GetDelayedPropertyValue<Image>("ImageFile"); }
			set { SetDelayedPropertyValue<Image>("ImageFile", value); }
		}

        public Images(Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
	}
}
