/*
 * Converts FxRate to and from a JSON object with "from", "to" and "rate" properties by routing
 * both directions through a private mirror class. Read checks that both codes are non-blank, lets
 * FxRate.Create judge the value and rethrows any failure as a JsonException. Write copies the
 * value's parts into the mirror and serializes it with the caller's options.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using SYRENO.Primitives.Results;

namespace SYRENO.Finance.Json;

public sealed class FxRateJsonConverter : JsonConverter<FxRate>
{
    private sealed class FxRateJsonModel
    {
        [JsonPropertyName("from")]
        public string? From { get; set; }

        [JsonPropertyName("to")]
        public string? To { get; set; }

        [JsonPropertyName("rate")]
        public decimal Rate { get; set; }
    }

    public override FxRate Read(
        ref Utf8JsonReader reader,
        Type typeToConvert,
        JsonSerializerOptions options)
    {
        // Deserializing the nested model type instead of FxRate keeps the caller's options without
        // re-entering this converter. A JSON null yields null and is rejected here.
        var model =
            JsonSerializer.Deserialize<FxRateJsonModel>(ref reader, options)
            ?? throw new JsonException("Invalid FxRate JSON.");

        if (string.IsNullOrWhiteSpace(model.From))
        {
            throw new JsonException("Required property 'From' is missing or empty.");
        }

        if (string.IsNullOrWhiteSpace(model.To))
        {
            throw new JsonException("Required property 'To' is missing or empty.");
        }

        var from = CurrencyCode.FromUnsafe(model.From);
        var to = CurrencyCode.FromUnsafe(model.To);

        // An absent "rate" arrives here as 0, so whether it is accepted rests with FxRate.Create.
        var result = FxRate.Create(from, to, model.Rate);

        if (result.IsFailure)
        {
            throw new JsonException(
                $"Invalid {nameof(FxRate)} value. Error: {result.Error.Code}. {result.Error.Message}");
        }

        return result.Value;
    }

    public override void Write(
        Utf8JsonWriter writer,
        FxRate value,
        JsonSerializerOptions options)
    {
        var model = new FxRateJsonModel
        {
            From = value.From.Value,
            To = value.To.Value,
            Rate = value.Rate
        };

        JsonSerializer.Serialize(writer, model, options);
    }
}
