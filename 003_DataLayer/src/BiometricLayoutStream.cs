/*
 * Keeps one store's saved screen layouts as byte arrays in a persistent XPO object: body size,
 * body composition and three new-intake layouts. Each array is stored and read back whole, and
 * this class does not parse it. Automatic save at the end of an edit is turned off, so changes are
 * written only when the caller saves.
 */
using DevExpress.Xpo;

namespace DataLayer
{
    public class BiometricLayoutStream : XPObject
    {
        private byte[] _bodyCompositionLayout;
        private byte[] _bodySizeLayout;
        private byte[] _newIntakeDietHistoryLayout;
        private byte[] _newIntakeGeneralLayout;
        private byte[] _newIntakeMedicalDataLayout;
        /// <summary>
        /// Store is a plain reference with no association, and nothing here limits a store to one
        /// row, so the query must pick the right one.
        /// </summary>
        private Store _store;

        public BiometricLayoutStream(Session session) : base(session)
        {
        }

       //====自动更新字节布局===============//
  
        public Store Store
        {
            get { return _store; }
            set { base.SetPropertyValue("Store", ref _store, value); }
        }

        /// <summary>
        /// 身体规格布局
        /// </summary>
        public byte[] BodySizeLayout
        {
            get { return _bodySizeLayout; }
            set { base.SetPropertyValue("BodySizeLayout", ref _bodySizeLayout, value); }
        }

        /// <summary>
        /// 身体成分布局
        /// </summary>
        public byte[] BodyCompositionLayout
        {
            get { return _bodyCompositionLayout; }
            set { base.SetPropertyValue("BodyCompositionLayout", ref _bodyCompositionLayout, value); }
        }

        /// <summary>
        /// 新摄入一般信息布局
        /// </summary>
        public byte[] NewIntakeGeneralLayout
        {
            get { return _newIntakeGeneralLayout; }
            set { base.SetPropertyValue("NewIntakeGeneralLayout", ref _newIntakeGeneralLayout, value); }
        }

        /// <summary>
        /// 新摄入饮食史布局
        /// </summary>
        public byte[] NewIntakeDietHistoryLayout
        {
            get { return _newIntakeDietHistoryLayout; }
            set { base.SetPropertyValue("NewIntakeDietHistoryLayout", ref _newIntakeDietHistoryLayout, value); }
        }

        /// <summary>
        /// 新摄入一般医药数据布局
        /// </summary>
        public byte[] NewIntakeMedicalDataLayout
        {
            get { return _newIntakeMedicalDataLayout; }
            set { base.SetPropertyValue("NewIntakeMedicalDataLayout", ref _newIntakeMedicalDataLayout, value); }
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // With this off, an EndEdit from a bound editor does not save the object. The setting
            // is made only when a new object is created, so a loaded object keeps the base
            // default.
            AutoSaveOnEndEdit = false;
        }
    }
}
