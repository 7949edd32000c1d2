/*
 * Holds a customer's visit count and amount at a store on VisitorDate; ShortDate drops the time
 * part.
 */
using System;

namespace DataLayer.Entity
{
    public class Visitors
    {
        public DateTime VisitorDate { get; set; }

        public Store Store { get; set; }

        public Customer Customer { get; set; }

        public decimal Amount { get; set; }

        public int VisitCount { get; set; }

        public DateTime ShortDate
        {
            get
            {
                // This is recomputed on each read: a 14:30 VisitorDate yields midnight of the same
                // day.
                return VisitorDate.Date;
            }
        }
    }
}
