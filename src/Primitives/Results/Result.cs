using System.Diagnostics.CodeAnalysis;

namespace SYRENO.Primitives.Results;

/// <summary>
/// Either a success holding a value or a failure holding an <see cref="Error"/>.
/// </summary>
public sealed class Result<T>
{
    private readonly T? value;

    private Result(T? value, Error? error)
    {
        this.value = value;
        Error = error;
    }

    [MemberNotNullWhen(true, nameof(Error))]
    public bool IsFailure => Error != null;

    public Error? Error { get; }

    /// <exception cref="InvalidOperationException">The result is a failure.</exception>
    public T Value =>
        IsFailure
            ? throw new InvalidOperationException($"A failed result has no value. Error: {Error.Code}.")
            : value!;

    public static Result<T> Success(T value) => new(value, null);

    public static Result<T> Failure(Error error) => new(default, error);
}
