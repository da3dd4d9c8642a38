/*
 * Checks SolveResult equality, hashing, printing and ordering. Result varies one part at a time:
 * the solution maps TVar 1 to a Mono type, the tree holds one Text node, and the records list
 * holds one RecordDef for TVar 2 with a single string field.
 */
using System;
using Microsoft.FSharp.Collections;
using Trulla.Core.Solver;
using Xunit;
using static Trulla.Core.Tests.Values;

namespace Trulla.Core.Tests
{
    public class SolveResultTests
    {
        private static SolveResult Result(string solved, string text, string field) =>
            new SolveResult(
                MapModule.OfArray(new[] { Tuple.Create(TVar.NewTVar(1), Typ.NewMono(solved)) }),
                List(TExp.NewText(text)),
                List(new RecordDef(TVar.NewTVar(2), List(new Field(field, Typ.NewMono("string"))))));

        [Fact]
        public void ResultsBuildCompareHashAndPrint()
        {
            Assert.Equal(Result("a", "a", "a"), Result("a", "a", "a"));
            Assert.Equal(Result("a", "a", "a").GetHashCode(), Result("a", "a", "a").GetHashCode());
            Assert.NotEqual(Result("a", "a", "a"), Result("a", "a", "b"));
            string printed = Result("bool", "hi", "name").ToString();
            Assert.Contains("solution = map [(TVar 1, Mono \"bool\")]", printed);
            Assert.Contains("tree = [Text \"hi\"]", printed);
            Assert.Contains("name = \"name\"", printed);
        }

        [Fact]
        public void SolutionDecidesThenTreeThenRecords()
        {
            // Each line differs in two parts that point opposite ways, so the result shows which
            // part is compared first: solution, then tree, then records.
            Assert.True(Result("a", "z", "z").CompareTo(Result("b", "a", "a")) < 0);
            Assert.True(Result("a", "a", "z").CompareTo(Result("a", "b", "a")) < 0);
            Assert.True(Result("a", "a", "a").CompareTo(Result("a", "a", "b")) < 0);
            Assert.Equal(0, Result("a", "a", "a").CompareTo(Result("a", "a", "a")));
        }
    }
}
