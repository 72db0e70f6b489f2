/*
 * Models a time interval as start and end offsets, with a drawing rectangle and an integer type
 * tag, plus a list of such intervals. The list's span and start come from its first and last
 * elements only, so its results are correct only when items are kept in time order; nothing here
 * sorts them or scans for the earliest or latest value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TelveTia
{
    public class TimeDuration
    {
        public TimeSpan StartTime { get; set; }
        public TimeSpan EndTime { get; set; }
        public RectangleF DurationArea { get; set; }
        public int DataType { get; set; }

        public TimeDuration()
        {
        }

        public TimeDuration(int starthour, int startminute, int startsecond, int startmilisecond, int endhour, int endminute, int endsecond, int endmilisecond, int datatype = 0)
        {
            // TimeSpan sums its parts, so an hour above 23 rolls into days rather than failing;
            // for example, 25 hours gives one day and one hour.
            StartTime = new TimeSpan(0, starthour, startminute, startsecond, startmilisecond);
            EndTime = new TimeSpan(0, endhour, endminute, endsecond, endmilisecond);
            DataType = datatype;
        }

        public TimeDuration(TimeSpan starttime, TimeSpan endtime, int datatype = 0)
        {
            StartTime = starttime; EndTime = endtime;
            DataType = datatype;
        }

        public double GetDuration()
        {
            // Negative when EndTime is earlier than StartTime; nothing here rejects that order.
            return (EndTime - StartTime).TotalSeconds;
        }

        public double GetStartSeconds()
        {
            return StartTime.TotalSeconds;
        }

        public double GetEndSeconds()
        {
            return EndTime.TotalSeconds;
        }
    }

    public class TimeDurationList : List<TimeDuration>
    {
        public object Tag { get; set; }
        public TimeSpan CurrentMark { get; set; }

        public TimeDurationList() : base()
        {
        }

        public double GetTotalSeconds()
        {
            // An empty list reports a zero span.
            if (Count == 0)
                return 0;

            TimeDuration duration = this[0];
            // Example: the first item starts at 3600 s and the last ends at 7200 s, giving 3600 s,
            // which includes any gaps between items.
            return this[Count - 1].GetEndSeconds() - duration.GetStartSeconds();
        }

        public double GetStartSeconds()
        {
            if (Count == 0)
                return 0;
            return this[0].GetStartSeconds();
        }
    }
}
