using System;

namespace y
{
    /// <summary>
    /// A moment, in milliseconds since 1970-01-01 UTC.
    /// </summary>
    public class Clock
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public readonly long Time;

        public Clock(long time)
        {
            Time = time;
        }

        /// <summary>
        /// The current time, in milliseconds since 1970; GetTicks is the same.
        /// </summary>
        public static long e()
        {
            return (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;
        }

        public static long GetTicks()
        {
            return e();
        }

        /// <summary>
        /// Negative, zero or positive as this moment is before, at or after the other.
        /// </summary>
        public int a(Clock other)
        {
            return Time.CompareTo(other.Time);
        }

        /// <summary>
        /// The moment as a local date and time.
        /// </summary>
        public DateTime ToLocal()
        {
            return Epoch.AddMilliseconds(Time).ToLocalTime();
        }

        public static Clock FromLocal(DateTime local)
        {
            return new Clock((long)(local.ToUniversalTime() - Epoch).TotalMilliseconds);
        }
    }
}
