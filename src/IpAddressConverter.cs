/*
 * Reads and writes IPAddress values as JSON strings.
 */
using System;
using System.Net;
using Newtonsoft.Json;

namespace Sellaza.Core;

public class IpAddressConverter : JsonConverter
{
    public override bool CanConvert(Type objectType)
        => typeof(IPAddress).IsAssignableFrom(objectType);
    
    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        writer.WriteValue(value.ToString());
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        // Text that does not parse leaves result null, so the property becomes null instead of an
        // exception. A token that is not a string fails the cast.
        IPAddress.TryParse((string)reader.Value, out var result);
        return result;
    }
}
