using SYRENO.Primitives.Results;

namespace SYRENO.Finance;

public readonly record struct Money
{
    private Money(long minorAmount, CurrencyCode currency)
    {
        MinorAmount = minorAmount;
        Currency = currency;
    }

    public long MinorAmount { get; }

    public CurrencyCode Currency { get; }

    /// <summary>
    /// Any amount is allowed, zero and negative included; only a default currency fails.
    /// </summary>
    public static Result<Money> TryFromMinor(long minorAmount, CurrencyCode currency)
    {
        if (currency.Value is null)
        {
            return Result<Money>.Failure(
                new Error("Money.CurrencyMissing", "A currency is required."));
        }

        return Result<Money>.Success(new Money(minorAmount, currency));
    }
}
