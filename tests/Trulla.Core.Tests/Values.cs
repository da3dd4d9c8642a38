/*
 * Builds the Range, PVal, TVal and F# list values that the tests share. Every PVal and TVal spans
 * 0 to 1, and TVal defaults to type variable 1.
 */
using Microsoft.FSharp.Collections;
using Trulla.Core;
using Range = Trulla.Core.Range;

namespace Trulla.Core.Tests
{
    /// <summary>
    /// Made-up source values for the tests.
    /// </summary>
    internal static class Values
    {
        internal static Range Span(long start, long end) => new Range(new Position(start), new Position(end));

        internal static PVal<T> Parsed<T>(T value) => new PVal<T>(Span(0, 1), value);

        internal static TVal<T> Typed<T>(T value, int tvar = 1) => new TVal<T>(Span(0, 1), TVar.NewTVar(tvar), value);

        internal static FSharpList<T> List<T>(params T[] items) => ListModule.OfArray(items);
    }
}
