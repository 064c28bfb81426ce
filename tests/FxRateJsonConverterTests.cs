/*
 * Checks that the FxRate converter added by AddSYRENOFinanceConverters writes camel-case from, to
 * and rate properties, reads them back to an equal value, and turns bad input into JsonException.
 */
using System.Text.Json;
using SYRENO.Finance.Json.Extensions;
using Xunit;

namespace SYRENO.Finance.Json.Tests;

public sealed class FxRateJsonConverterTests
{
    private static readonly JsonSerializerOptions Options = new JsonSerializerOptions().AddSYRENOFinanceConverters();

    [Fact]
    public void WritesAndReadsBack()
    {
        var rate = FxRate.Create(CurrencyCode.FromUnsafe("EUR"), CurrencyCode.FromUnsafe("USD"), 1.0842m).Value;

        var json = JsonSerializer.Serialize(rate, Options);

        Assert.Equal("""{"from":"EUR","to":"USD","rate":1.0842}""", json);
        Assert.Equal(rate, JsonSerializer.Deserialize<FxRate>(json, Options));
    }

    /// <summary>
    /// Each case is a JSON null or has a missing or blank currency property, and every one must
    /// throw JsonException.
    /// </summary>
    [Theory]
    [InlineData("null")]
    [InlineData("""{"to":"USD","rate":1}""")]
    [InlineData("""{"from":"","to":"USD","rate":1}""")]
    [InlineData("""{"from":"EUR","rate":1}""")]
    [InlineData("""{"from":"EUR","to":" ","rate":1}""")]
    public void InvalidJsonThrowsJsonException(string json)
    {
        Assert.Throws<JsonException>(() => JsonSerializer.Deserialize<FxRate>(json, Options));
    }

    /// <summary>
    /// The first case has no rate at all, yet it must fail with the same FxRate.RateNotPositive
    /// code as -1.
    /// </summary>
    [Theory]
    [InlineData("""{"from":"EUR","to":"USD"}""")]
    [InlineData("""{"from":"EUR","to":"USD","rate":-1}""")]
    public void RateNotPositiveThrowsJsonException(string json)
    {
        var error = Assert.Throws<JsonException>(() => JsonSerializer.Deserialize<FxRate>(json, Options));

        Assert.Contains("FxRate.RateNotPositive", error.Message);
    }
}
