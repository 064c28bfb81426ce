/*
 * Converts Money to and from a JSON object holding an integer minor-unit amount and a currency
 * code, such as {"minorAmount":1234,"currencyCode":"EUR"}. Read checks only that the code is
 * non-blank and leaves any further validation to Money.TryFromMinor, rethrowing its error code and
 * message as a JsonException. Write serializes a mirror object with the same options.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using SYRENO.Primitives.Results;

namespace SYRENO.Finance.Json;

public sealed class MoneyJsonConverter : JsonConverter<Money>
{
    private sealed class MoneyJsonModel
    {
        [JsonPropertyName("minorAmount")]
        public long MinorAmount { get; set; }

        [JsonPropertyName("currencyCode")]
        public string? CurrencyCode { get; set; }
    }

    public override Money Read(
        ref Utf8JsonReader reader,
        Type typeToConvert,
        JsonSerializerOptions options)
    {
        // Targeting the private model keeps the caller's options without recursing into this
        // converter. A JSON null returns null and fails below.
        var model = JsonSerializer.Deserialize<MoneyJsonModel>(ref reader, options);

        if (model == null)
        {
            throw new JsonException("Invalid Money JSON.");
        }

        if (string.IsNullOrWhiteSpace(model.CurrencyCode))
        {
            throw new JsonException(
                $"Required property '{nameof(MoneyJsonModel.CurrencyCode)}' is missing or empty.");
        }

        var currency = CurrencyCode.FromUnsafe(model.CurrencyCode);

        // A missing "minorAmount" defaults to 0 and is still passed through.
        var result = Money.TryFromMinor(model.MinorAmount, currency);

        if (result.IsFailure)
        {
            throw new JsonException(
                $"Invalid {nameof(Money)} value. Error: {result.Error.Code}. {result.Error.Message}");
        }

        return result.Value;
    }

    public override void Write(
        Utf8JsonWriter writer,
        Money value,
        JsonSerializerOptions options)
    {
        ArgumentNullException.ThrowIfNull(writer);
        
        var model = new MoneyJsonModel
        {
            MinorAmount = value.MinorAmount,
            CurrencyCode = value.Currency.Value
        };

        JsonSerializer.Serialize(writer, model, options);
    }
}
