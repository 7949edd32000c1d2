using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Cards
{
    public sealed class TemplateLoader
    {
        private const string _pluginDirectory = "./plugins";

        public List<ICard> Cards { get; set; }

        public TemplateLoader()
        {
            DirectoryInfo pluginDirInfo = new DirectoryInfo(_pluginDirectory);
            // When the folder is missing, Cards stays null rather than an empty list, so callers
            // must check for null.
            if (!pluginDirInfo.Exists) return;

            if (Cards == null) Cards = new List<ICard>();

            // Each file is loaded inside the try, so a file that is not a valid assembly shows the
            // message and the other plug-ins still load.
            var files = pluginDirInfo.GetFiles("*.dll");

            foreach (var file in files)
            {
                try
                {
                    var assem = Assembly.LoadFile(file.FullName);
                    // One failing type or constructor skips the rest of that assembly and shows
                    // one message per failing assembly.
                    Type[] theTypes = assem.GetTypes();
                    foreach (var theType in theTypes)
                    {
                        // Abstract types and interfaces that implement ICard are skipped, as
                        // CreateInstance would throw on them.
                        if (theType.ImplementsInterface(typeof(ICard)) && !theType.IsAbstract)
                        {
                            Cards.Add((ICard)Activator.CreateInstance(theType));
                        }
                    }
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show("Error loading cards. Please contact support. details: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
    }
}
