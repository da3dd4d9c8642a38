/*
 * Checks the typed template tree TExp: its five cases sort by tag, equal trees share hash codes,
 * ToString prints nested records, and a For node orders by its fields in sequence. Items and Loop
 * supply fixed building blocks, and every value carries the span 0 to 1 from the Values helpers.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using Xunit;
using static Trulla.Core.Tests.Values;

namespace Trulla.Core.Tests
{
    public class TExpTests
    {
        private static readonly TVal<MemberExp> Items = Typed(MemberExp.NewIdentExp("items"));

        private static TExp Loop(string ident, string exp, string sep, string body) =>
            TExp.NewFor(Typed(ident), Typed(MemberExp.NewIdentExp(exp)), Parsed(FSharpOption<string>.Some(sep)), List(TExp.NewText(body)));

        [Fact]
        public void TypedTreesBuildOrderCompareHashAndPrint()
        {
            // The nodes are listed in reverse tag order, so Sort must rearrange them to Text,
            // Hole, For, If, Else, with tags 0 to 4.
            var nodes = new List<TExp>
            {
                TExp.NewElse(Items, List<TExp>()),
                TExp.NewIf(Items, List(TExp.NewText("yes"))),
                Loop("x", "items", ", ", "inner"),
                TExp.NewHole(Items),
                TExp.NewText("hi"),
            };
            nodes.Sort();

            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, nodes.Select(node => node.Tag));
            Assert.True(nodes[0].IsText && nodes[1].IsHole && nodes[2].IsFor && nodes[3].IsIf && nodes[4].IsElse);
            // The span and the member are the same and only the type variable differs, so TVar 1
            // sorting before TVar 2 shows that the type variable takes part in the order.
            Assert.True(TExp.NewHole(Typed(MemberExp.NewIdentExp("x"), 1)).CompareTo(TExp.NewHole(Typed(MemberExp.NewIdentExp("x"), 2))) < 0);
            TExp again = Loop("x", "items", ", ", "inner");
            Assert.Equal(nodes[2], again);
            Assert.Equal(nodes[2].GetHashCode(), again.GetHashCode());
            Assert.NotEqual(nodes[2], Loop("x", "items", ", ", "other"));
            Assert.Equal("Text \"hi\"", TExp.NewText("hi").ToString());
            string printed = again.ToString();
            Assert.StartsWith("For", printed);
            Assert.Contains("value = \"x\"", printed);
            Assert.Contains("value = IdentExp \"items\"", printed);
            Assert.Contains("value = Some \", \"", printed);
            Assert.Contains("[Text \"inner\"]", printed);
        }

        [Fact]
        public void ForComparesIdentThenExpThenSepThenBody()
        {
            // Each line sets a later field against an earlier one, so only the earliest differing
            // field can explain the result: ident, then exp, then sep, then body.
            Assert.True(Loop("a", "z", "z", "z").CompareTo(Loop("b", "a", "a", "a")) < 0);
            Assert.True(Loop("a", "a", "z", "z").CompareTo(Loop("a", "b", "a", "a")) < 0);
            Assert.True(Loop("a", "a", "a", "z").CompareTo(Loop("a", "a", "b", "a")) < 0);
            Assert.True(Loop("a", "a", "a", "a").CompareTo(Loop("a", "a", "a", "b")) < 0);
            Assert.Equal(0, Loop("a", "a", "a", "a").CompareTo(Loop("a", "a", "a", "a")));
        }
    }
}
