/*
 * Holds a version, a domain and a master flag, plus an IsUpdated flag that the full constructor
 * starts as false.
 */
namespace Sellaza.Core.Models;

public class ModeInfo
{
    public string Version { get; set; }
    public string Domain { get; set; }
    public bool IsUpdated { get; set; }
    public bool IsMaster { get; set; }

    public ModeInfo()
    {
    }

    public ModeInfo(string version, string domain, bool isMaster)
    {
        Version = version;
        Domain = domain;
        IsMaster = isMaster;
        IsUpdated = false;
    }
}
