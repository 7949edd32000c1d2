using System;
using System.IO;

namespace Tools
{
    /// <summary>
    /// Values shared by the whole application.
    /// </summary>
    public static class GlobalVariables
    {
        /// <summary>
        /// Folder whose Source subfolder holds the numbered database upgrade scripts; by default
        /// UpgradeScripts beside the application.
        /// </summary>
        public static string UpgradeScriptPath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpgradeScripts");
    }
}
