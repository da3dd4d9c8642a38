/*
 * Checks the parser's Token cases: six cases sort by tag, nested member access tokens compare
 * structurally, ToString prints cases and record fields, For orders by its fields, a token sorts
 * after null, and Else and End are single shared instances.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using Trulla.Core.Parsing;
using Xunit;
using static Trulla.Core.Tests.Values;

namespace Trulla.Core.Tests
{
    public class TokenTests
    {
        private static PVal<MemberToken> Member(string name) => Parsed(MemberToken.NewIdentToken(name));

        private static Token Loop(string ident, string exp, string sep) =>
            Token.NewFor(Parsed(ident), Member(exp), Parsed(FSharpOption<string>.Some(sep)));

        [Fact]
        public void TokensBuildTellApartOrderCompareHashAndPrint()
        {
            // The tokens are listed in reverse tag order, so Sort must produce Text, Hole, For,
            // If, Else, End, with tags 0 to 5.
            var tokens = new List<Token>
            {
                Token.End,
                Token.Else,
                Token.NewIf(Member("ok")),
                Loop("x", "items", ", "),
                Token.NewHole(Member("user")),
                Token.NewText("hi"),
            };
            tokens.Sort();

            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, tokens.Select(token => token.Tag));
            Assert.True(tokens[0].IsText && tokens[1].IsHole && tokens[2].IsFor && tokens[3].IsIf && tokens[4].IsElse && tokens[5].IsEnd);
            // The token is built twice from fresh objects, so equality and hashing must reach
            // through the AccessToken and its MemberAccess record instead of comparing references.
            Token again = Token.NewHole(Parsed(MemberToken.NewAccessToken(new MemberAccess<PVal<MemberToken>, string>(Member("user"), "name"))));
            Token same = Token.NewHole(Parsed(MemberToken.NewAccessToken(new MemberAccess<PVal<MemberToken>, string>(Member("user"), "name"))));
            Assert.Equal(again, same);
            Assert.Equal(again.GetHashCode(), same.GetHashCode());
            // tokens[1] is the Hole for plain user, which differs from the access user.name held
            // inside this member token.
            Assert.NotEqual(again, tokens[1]);
            Assert.Equal("Text \"hi\"", tokens[0].ToString());
            Assert.Equal("End", Token.End.ToString());
            Assert.Contains("AccessToken { instanceExp", again.ToString());
            Assert.Contains("memberName = \"name\"", again.ToString());
        }

        [Fact]
        public void ForComparesIdentThenExpThenSep()
        {
            Assert.True(Loop("a", "z", "z").CompareTo(Loop("b", "a", "a")) < 0);
            Assert.True(Loop("a", "a", "z").CompareTo(Loop("a", "b", "a")) < 0);
            Assert.True(Loop("a", "a", "a").CompareTo(Loop("a", "a", "b")) < 0);
            Assert.Equal(0, Loop("a", "a", "a").CompareTo(Loop("a", "a", "a")));
        }

        [Fact]
        public void NullSortsFirstAndElseAndEndAreSingleValues()
        {
            // A non-null token compares greater than null, so null sorts first.
            Assert.True(Token.NewText("a").CompareTo((Token)null) > 0);
            Assert.Same(Token.Else, Token.Else);
            Assert.Same(Token.End, Token.End);
            Assert.NotEqual(Token.Else, Token.End);
        }
    }
}
