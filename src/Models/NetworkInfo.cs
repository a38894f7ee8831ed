/*
 * Describes one network adapter's addresses, name, speed and link state; the SettingsSerializeAs
 * attribute asks the .NET application settings system to store it as XML.
 */
using System;
using System.Configuration;
using System.Net;

namespace Sellaza.Core.Models
{
    [SettingsSerializeAs(SettingsSerializeAs.Xml)]
    public class NetworkInfo
    {
        public int Index { get; set; }
        public string MacAddress { get; set; } = "";
        public bool IsDHCP { get; set; }
        public string AdapterName { get; set; } = "";
        public string DNSHostName { get; set; } = "";
        public IPAddress IpAddress { get; set; } = new IPAddress(0);
        public IPAddress SubnetMask { get; set; } = new IPAddress(0);
        public string GatewayAddress { get; set; } = "";
        public IPAddress DNS { get; set; } = new IPAddress(0);
        public bool IsConnected { get; set; }
        public long Speed { get; set; }

        public NetworkInfo()
        {
        }

        public NetworkInfo(IPAddress ip, IPAddress subnet, IPAddress gateway, IPAddress dns, bool isDhcp = false, string name = "", string hostName = "", string macAddress = "", bool isConnected = false, long speed = 0)
        {
            IpAddress = ip;
            SubnetMask = subnet;
            // The gateway is kept as text, so a null gateway leaves GatewayAddress null. ip,
            // subnet and dns replace the defaults exactly as passed, even when null. Index is not
            // set here and stays 0.
            GatewayAddress = gateway?.ToString();
            DNS = dns;
            AdapterName = name;
            DNSHostName = hostName;
            MacAddress = macAddress;
            IsConnected = isConnected;
            IsDHCP = isDhcp;
            Speed = speed;
        }
    }
}
