/*
 * Round-trips the reply messages through Json.NET with IpAddressConverter registered, so IPAddress
 * values are written as dotted text. Also checks the IP, enum-description, byte, XML, conditional
 * and system-time helpers against values written out in the assertions.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Sellaza.Core.Models;
using Xunit;

namespace Sellaza.Core.Tests;

public class TextTests
{
    private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { Converters = { new IpAddressConverter() } };

    [Fact]
    public void StatusMessageRoundTripsAsJson()
    {
        var status = new PbStatusReplyMessage("stage", IPAddress.Loopback, "255.0.0.0", "", "00-11", "1 Gbit", "gpu", "running",
            "1.0", "idle", "2.0", "10 GB", "1920x1080", "", "", "", true, false, "60", "dom", "os", "menu");

        var read = JsonConvert.DeserializeObject<PbStatusReplyMessage>(JsonConvert.SerializeObject(status, Settings), Settings);

        Assert.Equal(IPAddress.Loopback, read.IpAddress);
        Assert.Equal(("stage", "1920x1080", true, "60", ""), (read.AliasName, read.OutputResolution1, read.MosaicActivated, read.Fps, read.GraphicsCardDriverVersion));
        // Time is not passed to the constructor, so the check is only that whatever value the
        // message holds survives the round trip.
        Assert.Equal(status.Time, read.Time);
        Assert.NotEqual(ConstantValues.PBStart, ConstantValues.PBStartAll);
    }

    [Fact]
    public void DeviceDetailsRoundTripAsJson()
    {
        var network = new NetworkInfo(IPAddress.Loopback, IPAddress.Parse("255.0.0.0"), null, IPAddress.IPv6Loopback, name: "lo");
        var details = new PbDeviceDetailsReplyMessage(IPAddress.Loopback, 1, 2, new[] { network },
            new[] { new DriveSizeInfo(0, "", "C:", 100, 40) }, new[] { "1920x1080" });

        var json = JsonConvert.SerializeObject(details, Settings);
        var read = JsonConvert.DeserializeObject<PbDeviceDetailsReplyMessage>(json, Settings);

        // The converter writes the loopback address as the plain string 127.0.0.1.
        Assert.Contains("\"IpAddress\":\"127.0.0.1\"", json);
        Assert.Equal((IPAddress.Loopback, 1L, 2L), (read.IpAddress, read.SystemAvailableMemory, read.SystemTotalMemory));
        var readNetwork = read.NetworkDetails.Single();
        // A null gateway stays null after reading, and an IPv6 DNS address comes back intact.
        Assert.Equal((IPAddress.IPv6Loopback, "lo", (string)null), (readNetwork.DNS, readNetwork.AdapterName, readNetwork.GatewayAddress));
        // The drive was given an empty display name and reads back with DisplayName equal to its
        // drive name, C:.
        Assert.Equal(("C:", "C:", 40L), read.DiskDetails.Select(d => (d.DriveName, d.DisplayName, d.DriveAvailableSpace)).Single());
        Assert.Equal(new[] { "1920x1080" }, read.OutputResolutions);
    }

    [Fact]
    public void UnparsableAddressReadsAsNull()
        => Assert.Null(JsonConvert.DeserializeObject<NetworkInfo>("{\"IpAddress\":\"nowhere\"}", Settings).IpAddress);

    [Fact]
    public void IpAddressesAsText()
    {
        // Each octet is zero-padded to three digits, so 0 becomes 000 and 1 becomes 001.
        Assert.Equal("127.000.000.001", IPAddress.Loopback.ToPaddedString());
        Assert.Equal(IPAddress.Loopback, "127.0.0.1".ToIpAddressOption().ValueOr(IPAddress.None));
        Assert.False("localhost".ToIpAddressOption().HasValue);
        Assert.Equal(new IPEndPoint(IPAddress.Loopback, 5000), "127.0.0.1:5000".ToIpEndPointOption().ValueOr(null));
        // In "::1:80" the text after the last colon is expected to become the port, leaving ::1 as
        // the IPv6 address.
        Assert.Equal(new IPEndPoint(IPAddress.IPv6Loopback, 80), "::1:80".ToIpEndPointOption().ValueOr(null));
    }

    [Theory]
    [InlineData(null)]
    [InlineData("127.0.0.1")]
    [InlineData("nowhere:80")]
    [InlineData("127.0.0.1:port")]
    public void NoEndpointGivesNone(string text)
        => Assert.False(text.ToIpEndPointOption().HasValue);

    private enum Mode
    {
        Off,
        [Description("Full screen")] Full,
        [Description("Window")] Windowed
    }

    [Fact]
    public void EnumDescriptionsAndAttributes()
    {
        Assert.Equal("Full screen", Mode.Full.GetDescriptionFromEnumValue());
        // Off has no Description, so its name is used; an unknown description falls back to Off,
        // the enum's zero value.
        Assert.Equal("Off", Mode.Off.GetDescriptionFromEnumValue());
        Assert.Equal(Mode.Windowed, "Window".GetEnumValueFromDescription<Mode>());
        Assert.Equal(Mode.Off, "unknown".GetEnumValueFromDescription<Mode>());
        Assert.Equal("Window", Mode.Windowed.GetEnumAttributeFromValue<DescriptionAttribute>().Description);
        Assert.Equal(Mode.Full, new DescriptionAttribute("Full screen").GetEnumValueFromAttribute<DescriptionAttribute, Mode>());
        // int is not an enum type, so the lookup throws ArgumentException.
        Assert.Throws<ArgumentException>(() => "Window".GetEnumValueFromDescription<int>());
    }

    [Fact]
    public void BytesAsText()
    {
        var bytes = Encoding.UTF8.GetBytes("hé");
        Assert.Equal("hé", bytes.ToUtf8StringOrDefault());
        Assert.Equal("fallback", ((byte[])null).ToUtf8StringOrDefault("fallback"));
        Assert.Equal("hé", bytes.ToMaybeUtf8String().ValueOr(""));
        Assert.False(((byte[])null).ToMaybeUtf8String().HasValue);
        Assert.Equal("0A FF", new byte[] { 0x0A, 0xFF }.ToHexString());
        // The formatter returns null for 0x0A, which falls back to the default upper-case "0A",
        // while its "ff" replaces the default for 0xFF.
        Assert.Equal("0A-ff", new byte[] { 0x0A, 0xFF }.ToHexString("-", b => b == 0xFF ? "ff" : null));
    }

    [Fact]
    public void ObjectsAsXml()
    {
        var mode = new ModeInfo("1.0", "dom", true);

        Assert.Contains("<Version>1.0</Version>", mode.SerializeObject());
        Assert.True(mode.EqualTo(new ModeInfo("1.0", "dom", true)));
        // EqualTo compares by content: the same three values match, and changing only the flag
        // breaks equality.
        Assert.False(mode.EqualTo(new ModeInfo("1.0", "dom", false)));
        Assert.True(new OutputInfo().IsBlank());
        Assert.False(new OutputInfo(null, true).IsBlank());
    }

    [Fact]
    public void ChainsConditions()
    {
        var taken = "";
        // If runs its action only on true, and Else runs only when If did not, so the two lines
        // add "if" and then "else".
        true.If(() => taken += "if").Else(() => taken += "else");
        false.If(() => taken += "if").Else(() => taken += "else");
        Assert.Equal("ifelse", taken);
    }

    [Fact]
    public void LaysOutSystemTime()
    {
        var time = new DateTime(2026, 12, 13, 14, 5, 6, 7).ToSystemTime();

        // The fields follow the SYSTEMTIME layout, with DayOfWeek in third place; the chosen day
        // is a Sunday, which DayOfWeek numbers as 0.
        Assert.Equal(new ushort[] { 2026, 12, 0, 13, 14, 5, 6, 7 },
            new[] { time.Year, time.Month, time.DayOfWeek, time.Day, time.Hour, time.Minute, time.Second, time.Milliseconds });
    }
}
