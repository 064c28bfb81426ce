/*
 * Registers the Money and FxRate converters on the caller's options and returns that same
 * instance, so configuration calls can be chained.
 */
using System.Text.Json;

namespace SYRENO.Finance.Json.Extensions;

public static class JsonSerializerOptionsExtensions
{
    public static JsonSerializerOptions AddSYRENOFinanceConverters(
        this JsonSerializerOptions options)
    {
        ArgumentNullException.ThrowIfNull(options);

        options.Converters.Add(new MoneyJsonConverter());
        options.Converters.Add(new FxRateJsonConverter());

        return options;
    }
}
