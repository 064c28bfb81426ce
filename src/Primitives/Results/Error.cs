/*
 * Pairs a machine-readable code, such as FxRate.RateNotPositive, with a readable message.
 */
namespace SYRENO.Primitives.Results;

public sealed record Error(string Code, string Message);
