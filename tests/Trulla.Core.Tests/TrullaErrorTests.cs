/*
 * Checks that errors sort by range and then by message, and that equality, hashing and ToString
 * cover both fields.
 */
using System.Collections.Generic;
using Xunit;
using static Trulla.Core.Tests.Values;

namespace Trulla.Core.Tests
{
    public class TrullaErrorTests
    {
        [Fact]
        public void ErrorsOrderByRangeThenMessageCompareHashAndPrint()
        {
            var errors = new List<TrullaError>
            {
                new TrullaError(Span(3, 4), "A"),
                new TrullaError(Span(1, 2), "a"),
                new TrullaError(Span(1, 2), "B"),
            };
            errors.Sort();

            // Range 1–2 comes before 3–4. Within that range "B" comes before "a", because the
            // comparison is ordinal and 'B' (66) is below 'a' (97).
            Assert.Equal(new[] { "B", "a", "A" }, errors.ConvertAll(error => error.message));
            Assert.Equal(new TrullaError(Span(1, 2), "a"), errors[1]);
            Assert.Equal(new TrullaError(Span(1, 2), "a").GetHashCode(), errors[1].GetHashCode());
            Assert.NotEqual(new TrullaError(Span(1, 2), "a"), new TrullaError(Span(1, 3), "a"));
            Assert.Contains("message = \"a\"", errors[1].ToString());
            Assert.Contains("hn = 2L", errors[1].ToString());
        }
    }
}
