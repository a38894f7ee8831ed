/*
 * Bundles a device's address, memory totals, and network, disk and output-resolution lists into
 * one reply object, built only through its full constructor.
 */
using System.Collections;
using System.Collections.Generic;

namespace Sellaza.Core.Models;

public class PbDeviceDetailsReplyMessage
{
    public System.Net.IPAddress IpAddress { get; set; }
    public long SystemAvailableMemory { get; set; }
    public long SystemTotalMemory { get; set; }
    public IEnumerable<NetworkInfo> NetworkDetails { get; set; }
    public IEnumerable<DriveSizeInfo> DiskDetails { get; set; }
    public IEnumerable<string> OutputResolutions { get; set; }

    public PbDeviceDetailsReplyMessage(System.Net.IPAddress ipAddress, long systemAvailableMemory, long systemTotalMemory, IEnumerable<NetworkInfo> networkDetails, IEnumerable<DriveSizeInfo> diskDetails, IEnumerable<string> outputs)
    {
        IpAddress = ipAddress;
        SystemAvailableMemory = systemAvailableMemory;
        SystemTotalMemory = systemTotalMemory;
        // The sequences keep the same references that were passed in. A lazy query re-runs each
        // time it is enumerated, and later changes to a passed collection show through.
        NetworkDetails = networkDetails;
        DiskDetails = diskDetails;
        OutputResolutions = outputs;
    }
}
