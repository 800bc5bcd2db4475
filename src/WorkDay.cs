/*
 * Holds the hours booked on one day; LoadJobData sums Hours where Day equals the chart date.
 */
using System;

namespace Chart_Test
{
    public class WorkDay
    {
        DateTime _Day;
        public DateTime Day
        {
            get { return _Day; }
            set { _Day = value; }
        }
        double _Hours;
        public double Hours
        {
            get { return _Hours; }
            set { _Hours = value; }
        }
    }
}
