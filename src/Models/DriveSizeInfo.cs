/*
 * Carries one drive's name, display label, position, total space and available space as settable
 * data.
 */
using System;

namespace Sellaza.Core.Models
{
    public class DriveSizeInfo
    {
        public string DriveName { get; set; }
        public long DriveTotalSpace { get; set; }
        public long DriveAvailableSpace { get; set; }
        public string DisplayName { get; set; }
        public int Index { get; set; }

        public DriveSizeInfo()
        {

        }

        public DriveSizeInfo(int index, string displayName, string driveName, long driveTotalSpace, long driveAvailableSpace)
        {
            Index = index;
            DriveName = driveName;
            // DriveName is assigned first so that a null or empty displayName can fall back to it.
            DisplayName = string.IsNullOrEmpty(displayName) ? DriveName : displayName;
            DriveTotalSpace = driveTotalSpace;
            DriveAvailableSpace = driveAvailableSpace;
        }
    }
}
