/*
 * Builds sample parse tokens, type values and typed expressions for one small template, then
 * prints each through its formatted ToString, sorting the type list first. It also prints an error
 * value and the result of merging two overlapping ranges.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Trulla.Core;
using Trulla.Core.Parsing;
using Range = Trulla.Core.Range;

// Made-up values for the template "Hello {{user.name}}!{{for x in items|, }}...{{end}}".
Range Span(long start, long end) => new Range(new Trulla.Core.Position(start), new Trulla.Core.Position(end));

// "Hello {{" is 8 characters, so the identifier user spans 8 to 12 and the whole user.name spans 8
// to 17.
var user = new PVal<MemberToken>(Span(8, 12), MemberToken.NewIdentToken("user"));
// The access token wraps the identifier's PVal as its instance, so the nested value keeps its own
// narrower range.
var userName = new PVal<MemberToken>(Span(8, 17), MemberToken.NewAccessToken(new MemberAccess<PVal<MemberToken>, string>(user, "name")));
var tokens = new List<Token>
{
    Token.NewText("Hello "),
    Token.NewHole(userName),
    Token.NewFor(new PVal<string>(Span(27, 28), "x"), new PVal<MemberToken>(Span(32, 37), MemberToken.NewIdentToken("items")),
        new PVal<FSharpOption<string>>(Span(38, 40), FSharpOption<string>.Some(", "))),
    Token.End,
};
tokens.ForEach(token => Console.WriteLine(token));

var types = new List<Typ>
{
    Typ.NewVar(TVar.NewTVar(1)),
    Typ.NewPoly("sequence", Typ.NewMono("string")),
    Typ.NewField(new Field("name", Typ.NewMono("string"))),
    Typ.NewMono("bool"),
};
types.Sort();
types.ForEach(typ => Console.WriteLine(typ));

var hole = TExp.NewHole(new TVal<MemberExp>(Span(8, 12), TVar.NewTVar(2), MemberExp.NewIdentExp("user")));
Console.WriteLine(TExp.NewIf(new TVal<MemberExp>(Span(2, 6), TVar.NewTVar(3), MemberExp.NewIdentExp("ok")), ListModule.OfSeq(new[] { TExp.NewText("Hello "), hole })));

Console.WriteLine(new TrullaError(Span(8, 17), "user has no member 'name'"));
// The bare name Range is aliased to the record type at the top, so the merge function has to be
// named through the Parsing namespace.
Console.WriteLine(Trulla.Core.Parsing.Range.merge(ListModule.OfSeq(new[] { Span(4, 9), Span(2, 6) })));
