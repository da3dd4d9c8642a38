/*
 * A single-case union around an int that numbers a type variable, with ordering, equality and
 * hashing on that number alone. Instances come from NewTVar, and the comparer-taking overloads
 * ignore the comparer.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Trulla.Core
{
    /// <summary>
    /// A type variable, identified by its number. Orders, equates and hashes by that number.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class TVar : IEquatable<TVar>, IStructuralEquatable, IComparable<TVar>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item;

        internal TVar(int item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static TVar NewTVar(int item) => new TVar(item);

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public int Item => item;

        /// <summary>
        /// There is one case, so the tag is always 0.
        /// </summary>
        public int Tag => 0;

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TVar, string>, Unit, string, string, TVar>("%+A")).Invoke(this);

        public int CompareTo(TVar obj)
        {
            if (obj == null)
            {
                return 1;
            }
            // Relational tests avoid the overflow that subtracting int.MinValue from a positive
            // number would cause.
            return item < obj.item ? -1 : (item > obj.item ? 1 : 0);
        }

        public int CompareTo(object obj) => CompareTo((TVar)obj);

        public int CompareTo(object obj, IComparer comp) => CompareTo((TVar)obj);

        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // The hash is the number plus a fixed constant: TVar 1 hashes to -1640531527 + 1 =
            // -1640531526, and unchecked addition wraps for large numbers.
            return -1640531527 + (item + ((num << 6) + (num >> 2)));
        }

        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Equality is by number only, whatever comparer is passed.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) => obj is TVar other && item == other.item;

        public bool Equals(TVar obj) => obj != null && item == obj.item;

        public sealed override bool Equals(object obj) => obj is TVar other && Equals(other);
    }
}
