using System;

namespace Sellaza.Core.Optional.Unsafe;

public static class OptionUnsafeExtensions
{
    /// <summary>
    /// Throws InvalidOperationException when the option has no value.
    /// </summary>
    public static T ValueOrFailure<T>(this Option<T> option)
        => option.HasValue ? option.Value : throw new InvalidOperationException("The option has no value.");
}
