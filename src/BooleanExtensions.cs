/*
 * Runs the given action only when the bool is true (If) or false (Else) and returns the same bool,
 * so the two calls can chain.
 */
using System;

namespace Sellaza.Core;

public static class BooleanExtensions
{
    public static bool If(this bool value, Action action)
    {
        if (value) action();
        return value;
    }

    public static bool Else(this bool value, Action action)
    {
        if (!value) action();
        return value;
    }
}
