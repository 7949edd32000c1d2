/*
 * Start and end times with a membership test that treats empty or reversed ranges as containing
 * nothing.
 */
using System;

namespace ReportEmailingService
{
  public struct TimeRange
  {

    public DateTime StartTime { get; set;}
    public DateTime EndTime { get; set; }


    public static TimeRange CreateTimeRange(DateTime startTime, DateTime endTime)
    {
      return new TimeRange() { StartTime = startTime, EndTime = endTime };
    }


    public bool IsDayTimeIn(DateTime time)
    {
      if (StartTime >= EndTime)
        return false;

      // Start is excluded and end included: for 9:00–10:00, 9:00 is outside and 10:00 inside.
      return time > StartTime && time <= EndTime;
    }
  }
}
