/*
 * Checks that merging ranges takes the smallest start and the largest end, that merging nothing
 * throws, and that the shared zero and none values hold fixed positions.
 */
using System;
using Microsoft.FSharp.Collections;
using Trulla.Core;
using Xunit;
using static Trulla.Core.Tests.Values;
using Range = Trulla.Core.Range;

namespace Trulla.Core.Tests
{
    public class RangeTests
    {
        [Fact]
        public void MergeSpansTheEarliestStartToTheLatestEnd()
        {
            // The earlier start is in the second range, so merge cannot just take the first
            // range's start: spans 4–9 and 2–6 give 2–9.
            Range merged = Parsing.Range.merge(List(Span(4, 9), Span(2, 6)));

            Assert.Equal(Span(2, 9), merged);
            Assert.Equal(Span(3, 5), Parsing.Range.merge(List(Span(3, 5))));
            Assert.Throws<ArgumentException>(() => Parsing.Range.merge(FSharpList<Range>.Empty));
        }

        [Fact]
        public void SharedValuesAreMadeOnce()
        {
            Assert.Same(Parsing.Range.zero, Parsing.Range.zero);
            Assert.Equal(Span(0, 0), Parsing.Range.zero);
            Assert.NotEqual(Parsing.Position.none, Parsing.Position.zero);
            Assert.Equal(-1L, Parsing.Position.none.hn);
            Assert.Equal(0L, Parsing.Position.zero.hn);
        }
    }
}
