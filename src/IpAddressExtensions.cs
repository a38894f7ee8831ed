/*
 * Converts IP addresses to and from strings. An address can be written with every byte
 * zero-padded. A string can be parsed into an address or an address-and-port endpoint, and any
 * parse failure gives None instead of throwing.
 */
using Sellaza.Core.Optional;
using System;
using System.Linq;
using System.Net;
using static Sellaza.Core.Optional.Option;

namespace Sellaza.Core
{
    public static class IpAddressExtensions
    {
        /// <summary>
        /// Returns the IpAddress as a padded string returning a string of ###.###.###.### 
        /// </summary>
        public static string ToPaddedString(
            this IPAddress ip,
            Func<byte, string> byteFormatter = null) =>
            string.Join(".", ip.GetAddressBytes().Select(x => byteFormatter?.Invoke(x) ?? $"{x:D3}"));

        /// <summary>
        /// A null string gives None before TryParse is called.
        /// </summary>
        public static Option<IPAddress> ToIpAddressOption(this string ipString) =>
            ipString.SomeNotNull()
                .FlatMap(ip => IPAddress.TryParse(ip, out var address)
                    .ThenSome(address));

        public static Option<IPEndPoint> ToIpEndPointOption(this string endPoint)
        {
            if (endPoint == null)
                return None<IPEndPoint>();

            var array = endPoint.Split(':');
            if (array.Length < 2)
                return None<IPEndPoint>();

            IPAddress address;
            // With more than one colon, everything before the last part is joined back as the
            // address, so "::1:80" yields address "::1" and port 80.
            if (array.Length > 2)
            {
                if (!IPAddress.TryParse(string.Join(":", array, 0, array.Length - 1), out address))
                    return None<IPEndPoint>();
            }
            else if (!IPAddress.TryParse(array[0], out address))
                return None<IPEndPoint>();

            // A port that is not an integer gives None.
            if (!int.TryParse(array[array.Length - 1], out int port))
                return None<IPEndPoint>();

            return Some(new IPEndPoint(address, port));
        }
    }
}
