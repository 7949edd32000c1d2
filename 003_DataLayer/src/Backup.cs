/*
 * Records one backup as a persistent XPO object: when it ran, its file name, and a flag named
 * InDropBox.
 */
using System;
using DevExpress.Xpo;


namespace DataLayer
{
    public class Backup : XPObject
    {
        private DateTime _BackupDate;
        private string _FileName;
        private Boolean _InDropBox;

        /// <summary>
        /// The parameterless constructor relies on XPO's default session, while the other binds the
        /// object to the Session it is given.
        /// </summary>
        public Backup()
        {

        }
        public Backup(Session session) : base(session)
        {
        }

        public DateTime BackupDate
        {
            get { return _BackupDate; }
            set { base.SetPropertyValue("BackupDate", ref _BackupDate, value); }
        }
        public string FileName
        {
            get { return _FileName; }
            set { base.SetPropertyValue("FileName", ref _FileName, value); }
        }
        public Boolean InDropBox
        {
            get { return _InDropBox; }
            set { base.SetPropertyValue("InDropBox", ref _InDropBox, value); }
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
