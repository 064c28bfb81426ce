/*
 * Checks that AddSYRENOFinanceConverters throws ArgumentNullException when it is called on a null
 * JsonSerializerOptions reference.
 */
using System.Text.Json;
using SYRENO.Finance.Json.Extensions;
using Xunit;

namespace SYRENO.Finance.Json.Tests;

public sealed class JsonSerializerOptionsExtensionsTests
{
    [Fact]
    public void NullOptionsThrow()
    {
        Assert.Throws<ArgumentNullException>(() => ((JsonSerializerOptions)null!).AddSYRENOFinanceConverters());
    }
}
