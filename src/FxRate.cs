/*
 * Holds an exchange rate between two currency codes. It is built only through Create, which
 * returns an FxRate.RateNotPositive failure instead of throwing.
 */
using SYRENO.Primitives.Results;

namespace SYRENO.Finance;

public readonly record struct FxRate
{
    private FxRate(CurrencyCode from, CurrencyCode to, decimal rate)
    {
        From = from;
        To = to;
        Rate = rate;
    }

    public CurrencyCode From { get; }

    public CurrencyCode To { get; }

    public decimal Rate { get; }

    public static Result<FxRate> Create(CurrencyCode from, CurrencyCode to, decimal rate)
    {
        // Zero fails as well as negatives, so 0 and -1 both fail while 0.0001 succeeds.
        if (rate <= 0)
        {
            return Result<FxRate>.Failure(
                new Error("FxRate.RateNotPositive", "The rate must be greater than zero."));
        }

        return Result<FxRate>.Success(new FxRate(from, to, rate));
    }
}
