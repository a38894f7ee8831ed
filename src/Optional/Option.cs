namespace Sellaza.Core.Optional;

public static class Option
{
    // Some and None with one type parameter come first: CreateOptionFactory takes the first
    // method of each name.
    public static Option<T> Some<T>(T value) => new Option<T>(true, value);

    public static Option<T> None<T>() => default;

    public static Option<T, TException> Some<T, TException>(T value)
        => new Option<T, TException>(true, value, default);

    public static Option<T, TException> None<T, TException>(TException exception)
        => new Option<T, TException>(false, default, exception);
}
