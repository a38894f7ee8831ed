using System.Linq;
using Sellaza.Core.Optional;

namespace Sellaza.Core;

public static class LookupExtensions
{
    /// <summary>
    /// ILookup returns an empty sequence for an unknown key, which comes back as None.
    /// </summary>
    public static Option<TValue[]> GetOptional<TKey, TValue>(this ILookup<TKey, TValue> lookup, TKey key)
        => lookup[key].ToArray().SomeNotEmpty();
}
