/*
 * Builds the Win32 SYSTEMTIME layout from a DateTime and declares the kernel32 SetSystemTime
 * import that takes that struct.
 */
using System;
using System.Runtime.InteropServices;

namespace Sellaza.Core;

public static class DateTimeExtension
{
    [DllImport("kernel32.dll", SetLastError = true)]
    static extern bool SetSystemTime(ref SYSTEMTIME time);

    /// <summary>
    /// Copies the date and time fields as they are, without converting to UTC or any time zone.
    /// DayOfWeek is always 0.
    /// </summary>
    public static SYSTEMTIME ToSystemTime(this DateTime d)
        => new SYSTEMTIME()
        {
            Year = (ushort)d.Year,
            Month = (ushort)d.Month,
            Day = (ushort)d.Day,
            Hour = (ushort)d.Hour,
            Minute = (ushort)d.Minute,
            Second = (ushort)d.Second,
            Milliseconds = (ushort)d.Millisecond,
            DayOfWeek = 0
        };

    /// <summary>
    /// Field order follows the Win32 SYSTEMTIME layout, where DayOfWeek sits between Month and Day.
    /// Reordering the fields would corrupt data passed to native code.
    /// </summary>
    public struct SYSTEMTIME
    {
        public ushort Year;
        public ushort Month;
        public ushort DayOfWeek;
        public ushort Day;
        public ushort Hour;
        public ushort Minute;
        public ushort Second;
        public ushort Milliseconds;
    }
}
