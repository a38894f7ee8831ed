/*
 * Converts byte arrays to UTF-8 text and formats byte sequences as hex text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Sellaza.Core.Optional;

namespace Sellaza.Core;

public static class ByteExtensions
{
    /// <summary>
    /// Falls back to defaultValue when decoding throws, for example when bytes is null.
    /// </summary>
    public static string ToUtf8StringOrDefault(this byte[] bytes, string defaultValue = null)
    {
        try
        {
            return Encoding.UTF8.GetString(bytes);
        }
        catch (Exception)
        {
            return defaultValue;
        }
    }

    public static Option<string> ToMaybeUtf8String(this byte[] bytes, string defaultValue = null)
        => bytes.SomeNotNull().MapNoExcept(Encoding.UTF8.GetString);

    /// <summary>
    /// Each byte goes through byteFormatter, and a null result falls back to two-digit uppercase
    /// hex. With no delimiter, bytes 0x0A and 0xFF give "0A FF".
    /// </summary>
    public static string ToHexString(this IEnumerable<byte> bytes, string delimiter = null, Func<byte, string> byteFormatter = null)
        => string.Join(delimiter ?? " ", bytes.Select(x => byteFormatter?.Invoke(x) ?? $"{x:X2}"));
}
