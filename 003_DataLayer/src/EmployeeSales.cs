/*
 * A plain in-memory row, not persisted, holding sales counts and turnover per store, employee and
 * product. EmploeeSalesCompare treats rows with the same StoreId and EmployeeId as equal, even
 * when their product fields differ.
 */
using DevExpress.Xpo;
using DataLayer.Resources;

namespace DataLayer
{
    public class EmployeeSales
    {
        public int StoreId { get; set; }
        public string StoreName { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        public int ItemCount { get; set; }
        public decimal Turnover { get; set; }
        public int WasteItemCount { get; set; }
        public decimal WasteTurnover { get; set; }
        public string ProductName { get; set; }
        public string GroupName { get; set; }
        public int ProductId { get; set; }
    }
}
