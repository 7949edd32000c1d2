/*
 * Exports a DevExpress GridView to a file in a format chosen by its display name, and supplies the
 * table of display names and file extensions. DoExport upper-cases the type and matches it against
 * the same strings that GetExportFileType stores in DisplayValue. A DisplayValue taken from that
 * table therefore always selects an exporter, and its ExportToExtension can supply the file
 * suffix. A null gridView returns silently, an unmatched type writes nothing, and a null type
 * throws at ToUpper.
 */
using System;
using System.Data;
using System.Net.Mime;
using System.Security.Cryptography.X509Certificates;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Xpo;

namespace Tools
{
    public sealed class ExportController
    {
        public static void DoExport(GridView gridView, string type, string fileName)
        {
            if (gridView == null)
                return;

            // Set before exporting so that master-detail rows appear expanded in the output.
            gridView.OptionsPrint.ExpandAllDetails = true;
            // Upper-casing makes the match ignore case, so "pdf" or "Excel (xlsx)" still match. It
            // uses the current culture's casing rules.
            switch (type.ToUpper())
            {
                case "PDF":
                    gridView.ExportToPdf(fileName);
                    break;
                case "EXCEL (XLS)":
                    gridView.ExportToXls(fileName);
                    break;
                case "EXCEL (XLSX)":
                    gridView.ExportToXlsx(fileName);
                    break;
                case "HTML":
                    gridView.ExportToHtml(fileName);
                    break;
                case "MHT":
                    gridView.ExportToMht(fileName);
                    break;
                case "RTF":
                    gridView.ExportToRtf(fileName);
                    break;
                case "TEXT":
                    gridView.ExportToText(fileName);
                    break;
            }
        }

        /// <summary>
        /// Builds seven rows in a fixed order, each pairing a name that DoExport recognises with
        /// its extension. A new format needs both a row here and a case in DoExport.
        /// </summary>
        public static DataTable GetExportFileType()
        {
            var dt = new DataTable();
            dt.Columns.Add("DisplayValue", typeof (string));
            dt.Columns.Add("ExportToExtension", typeof (string));

            var dr = dt.NewRow();
            dr["DisplayValue"] = "PDF";
            dr["ExportToExtension"] = ".pdf";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayValue"] = "EXCEL (XLS)";
            dr["ExportToExtension"] = ".xls";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayValue"] = "EXCEL (XLSX)";
            dr["ExportToExtension"] = ".xlsx";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayValue"] = "HTML";
            dr["ExportToExtension"] = ".html";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayValue"] = "MHT";
            dr["ExportToExtension"] = ".mht";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayValue"] = "RTF";
            dr["ExportToExtension"] = ".rtf";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["DisplayValue"] = "TEXT";
            dr["ExportToExtension"] = ".txt";
            dt.Rows.Add(dr);
            
            return dt;
        }
    }
}
