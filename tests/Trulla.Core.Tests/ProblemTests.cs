/*
 * Checks the three Problem cases built from C#: sorting puts them in case order, equality and hash
 * codes follow the payload, ToString prints F#-style text, and within one case the payload fields
 * decide the order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static Trulla.Core.Tests.Values;

namespace Trulla.Core.Tests
{
    public class ProblemTests
    {
        private static Tuple<TVar, Typ> Pair(int tvar, string typ) => Tuple.Create(TVar.NewTVar(tvar), Typ.NewMono(typ));

        private static Problem Conflict(long start, string message) => Problem.NewConflicting(new TrullaError(Span(start, start + 1), message));

        [Fact]
        public void ProblemsBuildOrderCompareHashAndPrint()
        {
            // The cases are listed in reverse order, so Sort must move Unsolved (tag 0) to the
            // front and Conflicting (tag 2) to the back.
            var problems = new List<Problem> { Conflict(0, "no"), Problem.NewSolved(Pair(1, "string")), Problem.NewUnsolved(Pair(1, "string")) };
            problems.Sort();

            Assert.Equal(new[] { 0, 1, 2 }, problems.Select(problem => problem.Tag));
            Assert.True(problems[0].IsUnsolved && problems[1].IsSolved && problems[2].IsConflicting);
            Assert.Equal(Problem.NewSolved(Pair(1, "string")), problems[1]);
            Assert.Equal(Problem.NewSolved(Pair(1, "string")).GetHashCode(), problems[1].GetHashCode());
            Assert.NotEqual(Problem.NewSolved(Pair(1, "string")), Problem.NewSolved(Pair(1, "bool")));
            Assert.NotEqual(problems[0], problems[1]);
            Assert.Equal("Solved (TVar 1, Mono \"string\")", problems[1].ToString());
        }

        [Fact]
        public void PayloadsDecideWithinACase()
        {
            // The error's range decides before its message: start 0 sorts ahead of start 1 even
            // though "z" comes after "a".
            Assert.True(Conflict(0, "z").CompareTo(Conflict(1, "a")) < 0);
            Assert.True(Conflict(0, "a").CompareTo(Conflict(0, "b")) < 0);
            Assert.True(Problem.NewUnsolved(Pair(1, "z")).CompareTo(Problem.NewUnsolved(Pair(2, "a"))) < 0);
            Assert.True(Problem.NewSolved(Pair(1, "a")).CompareTo(Problem.NewSolved(Pair(1, "b"))) < 0);
        }
    }
}
