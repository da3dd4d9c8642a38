/*
 * Checks the Typ cases and Field: five cases sort by tag, equality and hashing look at every
 * payload, and ToString prints F# syntax. Within one case, or within a Field, the payload fields
 * decide the order, and names compare as ordinal strings.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static Trulla.Core.Tests.Values;

namespace Trulla.Core.Tests
{
    public class TypTests
    {
        private static Typ Mono(string name) => Typ.NewMono(name);

        [Fact]
        public void TypesBuildOrderCompareHashAndPrint()
        {
            // The types are listed in reverse tag order, so Sort must yield Mono, Poly, Field,
            // Record, Var, with tags 0 to 4.
            var types = new List<Typ>
            {
                Typ.NewVar(TVar.NewTVar(1)),
                Typ.NewRecord(TVar.NewTVar(2)),
                Typ.NewField(new Field("name", Mono("string"))),
                Typ.NewPoly("sequence", Mono("string")),
                Mono("string"),
            };
            types.Sort();

            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, types.Select(typ => typ.Tag));
            Assert.True(types[0].IsMono && types[1].IsPoly && types[2].IsField && types[3].IsRecord && types[4].IsVar);
            Typ again = Typ.NewField(new Field("name", Mono("string")));
            Assert.Equal(types[2], again);
            Assert.Equal(types[2].GetHashCode(), again.GetHashCode());
            // The TVar payload is the same and only the case differs, so the case itself is part
            // of equality.
            Assert.NotEqual(Typ.NewRecord(TVar.NewTVar(2)), Typ.NewVar(TVar.NewTVar(2)));
            // Eight values go in but three repeat existing ones, so a set built on structural
            // equality and hashing keeps five.
            Assert.Equal(5, new HashSet<Typ>(types.Concat(new[] { again, Mono("string"), Typ.NewVar(TVar.NewTVar(1)) })).Count);
            Assert.Equal("Poly (\"sequence\", Mono \"string\")", types[1].ToString());
            Assert.Equal("Var (TVar 1)", types[4].ToString());
            Assert.Contains("name = \"name\"", new Field("name", Mono("string")).ToString());
        }

        [Fact]
        public void StructuralEqualityLooksAtEveryPayload()
        {
            // Builds one value of each case from a name and a type variable, so left and same
            // match case by case while other differs in every payload.
            Typ[] Cases(string name, int tvar) => new[]
            {
                Mono(name), Typ.NewPoly("list", Mono(name)), Typ.NewField(new Field("a", Mono(name))), Typ.NewRecord(TVar.NewTVar(tvar)), Typ.NewVar(TVar.NewTVar(tvar)),
            };
            Typ[] left = Cases("a", 1), same = Cases("a", 1), other = Cases("b", 2);

            for (int i = 0; i < left.Length; i++)
            {
                // Wrapping the values in F# lists compares the elements through the list's
                // structural Equals.
                Assert.True(List(left[i]).Equals(List(same[i])));
                Assert.False(List(left[i]).Equals(List(other[i])));
            }
        }

        [Fact]
        public void OneCaseOrdersByPayloadInFieldOrder()
        {
            Assert.True(Typ.NewPoly("list", Mono("z")).CompareTo(Typ.NewPoly("seq", Mono("a"))) < 0);
            Assert.True(Typ.NewPoly("list", Mono("a")).CompareTo(Typ.NewPoly("list", Mono("b"))) < 0);
            // Ordinal comparison puts uppercase B before lowercase a.
            Assert.True(Mono("B").CompareTo(Mono("a")) < 0);
            Assert.True(Typ.NewRecord(TVar.NewTVar(1)).CompareTo(Typ.NewRecord(TVar.NewTVar(2))) < 0);
            Assert.NotEqual(Typ.NewPoly("list", Mono("a")), Typ.NewPoly("list", Mono("b")));
        }

        [Fact]
        public void FieldOrdersByNameOrdinallyThenTyp()
        {
            Assert.True(new Field("B", Mono("z")).CompareTo(new Field("a", Mono("a"))) < 0);
            Assert.True(new Field("a", Mono("a")).CompareTo(new Field("a", Mono("b"))) < 0);
            // The inner types differ in case, and Mono (tag 0) sorts before Poly (tag 1).
            Assert.True(Typ.NewField(new Field("a", Mono("a"))).CompareTo(Typ.NewField(new Field("a", Typ.NewPoly("a", Mono("a"))))) < 0);
            Assert.NotEqual(new Field("a", Mono("a")), new Field("a", Mono("b")));
        }
    }
}
