/*
 * Attaches a source range to a parsed value and orders, equates and hashes the pair, range before
 * value. Range comparisons go through Range's own members, while the generic value goes through F#
 * generic comparison, equality and hashing.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Trulla.Core
{
    /// <summary>
    /// A parsed value with the source range it was read from. Orders by range, then value.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class PVal<T> : IEquatable<PVal<T>>, IStructuralEquatable, IComparable<PVal<T>>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Range rangeField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal T valueField;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Range range
        {
            [DebuggerNonUserCode]
            get { return rangeField; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public T value
        {
            [DebuggerNonUserCode]
            get { return valueField; }
        }

        public PVal(Range range, T value)
        {
            rangeField = range;
            valueField = value;
        }

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PVal<T>, string>, Unit, string, string, PVal<T>>("%+A")).Invoke(this);

        public int CompareTo(PVal<T> obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

        /// <summary>
        /// Casting a non-PVal argument throws InvalidCastException; a null argument returns 1
        /// below.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((PVal<T>)obj);

        public int CompareTo(object obj, IComparer comp)
        {
            PVal<T> other = (PVal<T>)obj;
            if (other == null)
            {
                return 1;
            }
            // Range decides first: values at Span(8, 12) and Span(8, 17) share start 8, so the
            // ends 12 and 17 order them and the values are never compared.
            int num = rangeField.CompareTo((object)other.rangeField, comp);
            if (num != 0)
            {
                return num;
            }
            // Only two values read from the same range are ordered by their payload.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, valueField, other.valueField);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // Hashes the value first and the range last, with the same fold of a fixed constant
            // and shifted previous result used by the other records.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, valueField) + ((num << 6) + (num >> 2)));
            return -1640531527 + (rangeField.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        }

        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is PVal<T> other
            && rangeField.Equals((object)other.rangeField, comp)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, valueField, other.valueField);

        /// <summary>
        /// Uses the typed Range equality for the range and F# generic equality for the value; null
        /// is unequal.
        /// </summary>
        public bool Equals(PVal<T> obj) =>
            obj != null
            && rangeField.Equals(obj.rangeField)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(valueField, obj.valueField);

        public sealed override bool Equals(object obj) => obj is PVal<T> other && Equals(other);
    }
}
