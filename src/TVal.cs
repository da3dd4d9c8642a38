/*
 * Bundles a source range, a type variable and a value, and orders, equates and hashes by all three
 * in that order. Range and TVar are handled through their own comparer-taking members, while the
 * generic value goes through F# generic comparison, equality and hashing. Two typed values are
 * thus ordered by their position in the source before their type variables or payloads are ever
 * consulted.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Trulla.Core
{
    /// <summary>
    /// A typed value: its source range, the type variable that stands for its type, and the value.
    /// Orders by range, then tvar, then value.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class TVal<T> : IEquatable<TVal<T>>, IStructuralEquatable, IComparable<TVal<T>>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Range rangeField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TVar tvarField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal T valueField;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Range range
        {
            [DebuggerNonUserCode]
            get { return rangeField; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public TVar tvar
        {
            [DebuggerNonUserCode]
            get { return tvarField; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public T value
        {
            [DebuggerNonUserCode]
            get { return valueField; }
        }

        public TVal(Range range, TVar tvar, T value)
        {
            rangeField = range;
            tvarField = tvar;
            valueField = value;
        }

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TVal<T>, string>, Unit, string, string, TVal<T>>("%+A")).Invoke(this);

        public int CompareTo(TVal<T> obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

        /// <summary>
        /// A non-TVal argument throws InvalidCastException; null compares as smaller and returns 1.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((TVal<T>)obj);

        public int CompareTo(object obj, IComparer comp)
        {
            TVal<T> other = (TVal<T>)obj;
            if (other == null)
            {
                return 1;
            }
            // Range comes first: a value at Span(2, 6) sorts before one at Span(8, 12), even when
            // its type variable, TVar 3, is higher than TVar 2.
            int num = rangeField.CompareTo((object)other.rangeField, comp);
            if (num != 0)
            {
                return num;
            }
            // Only values sharing a range reach this; their type variables then order them by
            // number.
            num = tvarField.CompareTo((object)other.tvarField, comp);
            if (num != 0)
            {
                return num;
            }
            // The value breaks a tie on both range and type variable.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, valueField, other.valueField);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // Three folds run from the last field to the first: value, then type variable, then
            // range. Each adds the constant, the field hash and the shifted previous result.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, valueField) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (tvarField.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            return -1640531527 + (rangeField.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        }

        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is TVal<T> other
            && rangeField.Equals((object)other.rangeField, comp)
            && tvarField.Equals((object)other.tvarField, comp)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, valueField, other.valueField);

        /// <summary>
        /// Null is unequal; range and type variable use their typed equality, and the value uses F#
        /// generic equality.
        /// </summary>
        public bool Equals(TVal<T> obj) =>
            obj != null
            && rangeField.Equals(obj.rangeField)
            && tvarField.Equals(obj.tvarField)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(valueField, obj.valueField);

        public sealed override bool Equals(object obj) => obj is TVal<T> other && Equals(other);
    }
}
