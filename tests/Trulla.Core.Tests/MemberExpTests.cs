/*
 * Checks that MemberExp values and Ast trees sort, compare equal, hash consistently and print in
 * F# %+A form. Two local builders produce an access expression over an identifier and a one-node
 * tree with a one-entry map, so each assertion can rebuild equal values independently.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;
using static Trulla.Core.Tests.Values;

namespace Trulla.Core.Tests
{
    public class MemberExpTests
    {
        private static MemberExp Access(string instance, string member) =>
            MemberExp.NewAccessExp(new MemberAccess<TVal<MemberExp>, string>(Typed(MemberExp.NewIdentExp(instance)), member));

        private static Ast Tree(string text, string ident) =>
            new Ast(List(TExp.NewText(text)), MapModule.OfArray(new[] { System.Tuple.Create(TVar.NewTVar(1), MemberExp.NewIdentExp(ident)) }));

        [Fact]
        public void MemberExpressionsAndAstsBuildOrderCompareHashAndPrint()
        {
            var exps = new List<MemberExp> { MemberExp.NewIdentExp("user"), Access("user", "name") };
            // Sorting the identifier-first list must move the access to index 0, which the next
            // assertion checks.
            exps.Sort();

            Assert.True(exps[0].IsAccessExp && exps[1].IsIdentExp);
            Assert.Equal(Access("user", "name"), exps[0]);
            // Equal values must hash equally, so a freshly built access is compared with the
            // sorted one by both Equals and GetHashCode.
            Assert.Equal(Access("user", "name").GetHashCode(), exps[0].GetHashCode());
            Assert.NotEqual(Access("user", "name"), Access("user", "age"));
            Assert.Equal("IdentExp \"user\"", exps[1].ToString());
            Assert.Contains("memberName = \"name\"", exps[0].ToString());

            Assert.Equal(Tree("hi", "user"), Tree("hi", "user"));
            Assert.Equal(Tree("hi", "user").GetHashCode(), Tree("hi", "user").GetHashCode());
            Assert.NotEqual(Tree("hi", "user"), Tree("hi", "other"));
            Assert.Contains("tvarToMemberExp = map [(TVar 1, IdentExp \"user\")]", Tree("hi", "user").ToString());
        }

        [Fact]
        public void AccessSortsBeforeIdentAndIdentifiersCompareOrdinally()
        {
            // Case decides before payload: access z.z precedes identifier a.
            Assert.True(Access("z", "z").CompareTo(MemberExp.NewIdentExp("a")) < 0);
            Assert.True(Access("user", "age").CompareTo(Access("user", "name")) < 0);
            Assert.True(Access("a", "z").CompareTo(Access("b", "a")) < 0);
            // Ordinal comparison puts "B" (66) before "a" (97), both through CompareTo and through
            // the structural interface with the F# comparer.
            Assert.True(MemberExp.NewIdentExp("B").CompareTo(MemberExp.NewIdentExp("a")) < 0);
            Assert.True(((System.Collections.IStructuralComparable)MemberExp.NewIdentExp("B")).CompareTo(MemberExp.NewIdentExp("a"), LanguagePrimitives.GenericComparer) < 0);
        }

        [Fact]
        public void AstOrdersByTreeThenMap()
        {
            // The tree decides first: text "a" before "b" wins even though the map's "z" is
            // larger.
            Assert.True(Tree("a", "z").CompareTo(Tree("b", "a")) < 0);
            Assert.True(Tree("a", "a").CompareTo(Tree("a", "b")) < 0);
        }
    }
}
