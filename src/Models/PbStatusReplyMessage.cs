/*
 * Carries a device's status snapshot as one flat object. It holds identity and network details,
 * GPU and driver text, status and version strings, free disk space, four output resolution slots,
 * display flags and a timestamp. Most values arrive already formatted as strings, so consumers get
 * text rather than numbers. The full constructor copies each argument into its property and stamps
 * Time.
 */
using System;
using System.Net;

namespace Sellaza.Core.Models
{
    public class PbStatusReplyMessage
    {
        public PbStatusReplyMessage()
        {
        }

        /// <summary>
        /// driverVersion is optional and defaults to an empty string; the dpiScalingFixed argument
        /// is stored in DPIScalingForced.
        /// </summary>
        public PbStatusReplyMessage(string aliasName, IPAddress ipAddress, string subnetMask, string gateway, string macAddress, string networkConnectionSpeed, string gpuName, string pbStatus, string pbVersion, string wdStatus, string wdVersion, string availableDiskSpace, string outputResolution1, string outputResolution2, string outputResolution3, string outputResolution4, bool mosaicActivated, bool dpiScalingFixed, string fps, string domain, string osVersion, string menuVersion, string driverVersion = "")
        {
            AliasName = aliasName;
            IpAddress = ipAddress;
            SubnetMask = subnetMask;
            Gateway = gateway;
            MacAddress = macAddress;
            NetworkConnectionSpeed = networkConnectionSpeed;
            GpuName = gpuName;
            GraphicsCardDriverVersion = driverVersion;
            PbStatus = pbStatus;
            PbVersion = pbVersion;
            WdStatus = wdStatus;
            WdVersion = wdVersion;
            AvailableDiskSpace = availableDiskSpace;
            OutputResolution1 = outputResolution1;
            OutputResolution2 = outputResolution2;
            OutputResolution3 = outputResolution3;
            OutputResolution4 = outputResolution4;
            MosaicActivated = mosaicActivated;
            DPIScalingForced = dpiScalingFixed;
            Fps = fps;
            Domain = domain;
            OsVersion = osVersion;
            MenuVersion = menuVersion;
            // Time records the local clock when this constructor runs. The parameterless
            // constructor leaves Time at DateTime.MinValue and every other property null or false.
            Time = DateTime.Now;
        }

        public string AliasName { get; set; }
        /// <summary>
        /// Only the address is an IPAddress; the subnet mask and gateway are plain strings.
        /// </summary>
        public IPAddress IpAddress { get; set; }
        public string SubnetMask { get; set; }
        public string Gateway { get; set; }
        public string MacAddress { get; set; }
        public string NetworkConnectionSpeed { get; set; }
        public string GpuName { get; set; }
        public string GraphicsCardDriverVersion { get; set; }
        public string PbStatus { get; set; }
        public string PbVersion { get; set; }
        public string WdStatus { get; set; }
        public string WdVersion { get; set; }
        public string AvailableDiskSpace { get; set; }
        public string OutputResolution1 { get; set; }
        public string OutputResolution2 { get; set; }
        public string OutputResolution3 { get; set; }
        public string OutputResolution4 { get; set; }
        public bool MosaicActivated { get; set; }
        public bool DPIScalingForced { get; set; }
        public string Fps { get; set; }
        public string Domain { get; set; }
        public string OsVersion { get; set; }
        public string MenuVersion { get; set; }
        public DateTime Time { get; set; }
    }
}
