using System.Collections.Generic;
using System.Linq;
using Sellaza.Core.Optional;

namespace Sellaza.Core;

/// <summary>
/// Sequence helpers in which null and out-of-range input give empty or None results instead of
/// throwing.
/// </summary>
public static class ArrayExtensions
{
    /// <summary>
    /// Enables "var (first, tail) = array;". For {a, b, c} this gives a and {b, c}, and for an
    /// empty array it gives null and an empty tail.
    /// </summary>
    public static void Deconstruct<T>(this T[] p, out T first, out T[] tail)
        where T : class
    {
        (first, tail) = (p.Length != 0 ? p[0] : null, p.Length != 0 ? p.Skip(1).ToArray() : new T[]{});
    }

    public static bool IsNullOrEmpty<T>(this T[] array)
        => array == null || array.Length == 0;

    public static T[] ToEmptyWhenNull<T>(this T[] array)
        => array ?? new T[] { };

    public static T[] ToSingleItemArray<T>(this T item)
        => new[] { item };

    public static IEnumerable<T> ToSingleItemEnumerable<T>(this T item)
    {
        yield return item;
    }

    /// <summary>
    /// Returns None if the array is null or either index is out of range, so both items come back
    /// together or not at all.
    /// </summary>
    public static Option<(T, T)> GetOptions<T>(this T[] array, int index1, int index2)
        => array == null || index1 < 0 || index2 < 0 || index1 >= array.Length || index2 >= array.Length
            ? Option.None<(T, T)>()
            : (array[index1], array[index2]).Some();

    public static Option<T> GetOption<T>(this T[] array, int index)
        => array == null || index < 0 || index >= array.Length
            ? Option.None<T>()
            : array[index].Some();

    public static Option<T> GetOption<T>(this IReadOnlyList<T> array, int index)
        => array == null || index < 0 || index >= array.Count
            ? Option.None<T>()
            : array[index].Some();

    /// <summary>
    /// None when the option is None, when the array inside is null, or when index is out of its
    /// range.
    /// </summary>
    public static Option<T> GetOption<T>(this Option<T[]> array, int index)
        => array.FlatMap(a => a.GetOption(index));

    /// <summary>
    /// Returns the array wrapped in an Option, only if it has a length greater than zero.
    /// </summary>
    public static Option<T[]> SomeNotEmpty<T>(this T[] items)
        => items.SomeNotNull().Filter(a => a.Length != 0);
}
