/*
 * Checks the Money converter. minorAmount and currencyCode must round-trip, and a JSON null or a
 * missing or blank code must throw JsonException. A malformed code must throw ArgumentException,
 * and TryFromMinor must reject a default currency.
 */
using System.Text.Json;
using SYRENO.Finance.Json.Extensions;
using Xunit;

namespace SYRENO.Finance.Json.Tests;

public sealed class MoneyJsonConverterTests
{
    private static readonly JsonSerializerOptions Options = new JsonSerializerOptions().AddSYRENOFinanceConverters();

    [Fact]
    public void WritesAndReadsBack()
    {
        var money = Money.TryFromMinor(1050, CurrencyCode.FromUnsafe("USD")).Value;

        var json = JsonSerializer.Serialize(money, Options);

        Assert.Equal("""{"minorAmount":1050,"currencyCode":"USD"}""", json);
        Assert.Equal(money, JsonSerializer.Deserialize<Money>(json, Options));
    }

    [Theory]
    [InlineData("null")]
    [InlineData("""{"minorAmount":1}""")]
    [InlineData("""{"minorAmount":1,"currencyCode":" "}""")]
    public void InvalidJsonThrowsJsonException(string json)
    {
        Assert.Throws<JsonException>(() => JsonSerializer.Deserialize<Money>(json, Options));
    }

    /// <summary>
    /// "US" is too short and "U5D" has a digit. Assert.Throws needs the exact type, so the
    /// ArgumentException from CurrencyCode.FromUnsafe must come through unwrapped, unlike the
    /// JsonException cases above.
    /// </summary>
    [Theory]
    [InlineData("US")]
    [InlineData("U5D")]
    public void CodeNotThreeLettersThrowsArgumentException(string code)
    {
        Assert.Throws<ArgumentException>(
            () => JsonSerializer.Deserialize<Money>($$"""{"minorAmount":1,"currencyCode":"{{code}}"}""", Options));
    }

    [Fact]
    public void DefaultCurrencyFails()
    {
        // A default CurrencyCode has a null Value, which is the only case TryFromMinor fails on.
        var result = Money.TryFromMinor(1, default);

        Assert.True(result.IsFailure);
        Assert.Equal("Money.CurrencyMissing", result.Error.Code);
    }
}
