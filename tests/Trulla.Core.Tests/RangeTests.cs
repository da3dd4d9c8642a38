using System;
using Microsoft.FSharp.Collections;
using Trulla.Core;
using Xunit;
using Range = Trulla.Core.Range;

namespace Trulla.Core.Tests
{
    public class RangeTests
    {
        internal static Range Span(long start, long end) => new Range(new Position(start), new Position(end));

        [Fact]
        public void MergeSpansTheEarliestStartToTheLatestEnd()
        {
            Range merged = Parsing.Range.merge(ListModule.OfArray(new[] { Span(4, 9), Span(2, 6) }));

            Assert.Equal(Span(2, 9), merged);
            Assert.Equal(Span(3, 5), Parsing.Range.merge(ListModule.OfArray(new[] { Span(3, 5) })));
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
