namespace SYRENO.Finance;

/// <summary>
/// A three-letter currency code, kept upper-case. The default instance has a null Value.
/// </summary>
public readonly record struct CurrencyCode
{
    private CurrencyCode(string value)
    {
        Value = value;
    }

    public string Value { get; }

    /// <exception cref="ArgumentException">The value is not three ASCII letters.</exception>
    public static CurrencyCode FromUnsafe(string value)
    {
        if (value.Length != 3 || !value.All(char.IsAsciiLetter))
        {
            throw new ArgumentException(
                $"Currency code '{value}' is not three ASCII letters.", nameof(value));
        }

        return new CurrencyCode(value.ToUpperInvariant());
    }
}
