using System;

namespace y
{
    /// <summary>
    /// A calendar: a local date and time whose fields can be set and moved. The field ids are d
    /// (hour of day), f (minute), s (second), y (millisecond) and i (day).
    /// </summary>
    public class IWritable
    {
        public static int d = 11;
        public static int f = 12;
        public static int s = 13;
        public static int y = 14;
        public static int i = 5;

        private DateTime value = Truncate(DateTime.Now);

        /// <summary>
        /// A calendar set to now.
        /// </summary>
        public static IWritable h()
        {
            return new rs();
        }

        /// <summary>
        /// The calendar's moment.
        /// </summary>
        public Clock b()
        {
            return Clock.FromLocal(value);
        }

        public void SetTime(Clock time)
        {
            value = Truncate(time.ToLocal());
        }

        /// <summary>
        /// A calendar counts whole milliseconds.
        /// </summary>
        private static DateTime Truncate(DateTime time)
        {
            return time.AddTicks(-(time.Ticks % TimeSpan.TicksPerMillisecond));
        }

        /// <summary>
        /// Sets a field to a value.
        /// </summary>
        public void w(int field, int amount)
        {
            DateTime v = value;
            if (field == d) value = v.AddHours(amount - v.Hour);
            else if (field == f) value = v.AddMinutes(amount - v.Minute);
            else if (field == s) value = v.AddSeconds(amount - v.Second);
            else if (field == y) value = v.AddMilliseconds(amount - v.Millisecond);
            else if (field == i) value = v.AddDays(amount - v.Day);
            else throw new ArgumentOutOfRangeException("field");
        }

        /// <summary>
        /// Moves a field by an amount (days for i, and so on).
        /// </summary>
        public void Add(int field, int amount)
        {
            if (field == d) value = value.AddHours(amount);
            else if (field == f) value = value.AddMinutes(amount);
            else if (field == s) value = value.AddSeconds(amount);
            else if (field == y) value = value.AddMilliseconds(amount);
            else if (field == i) value = value.AddDays(amount);
            else throw new ArgumentOutOfRangeException("field");
        }

        /// <summary>
        /// Negative, zero or positive as this calendar is before, at or after the other.
        /// </summary>
        public int CompareTo(IWritable other)
        {
            return value.CompareTo(other.value);
        }
    }
}
