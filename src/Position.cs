/*
 * Wraps one long index into the template source and gives it ordering, equality and hashing by
 * that number alone. The comparer-taking overloads ignore the comparer and use the same numeric
 * rules as the typed ones.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Trulla.Core
{
    /// <summary>
    /// A place in the template source: hn is the character index. Orders, equates and hashes by hn.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Position : IEquatable<Position>, IStructuralEquatable, IComparable<Position>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal long hnField;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public long hn
        {
            [DebuggerNonUserCode]
            get { return hnField; }
        }

        public Position(long hn)
        {
            hnField = hn;
        }

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Position, string>, Unit, string, string, Position>("%+A")).Invoke(this);

        public int CompareTo(Position obj)
        {
            if (obj == null)
            {
                return 1;
            }
            // Relational tests rather than subtraction keep the result at -1, 0 or 1 and avoid
            // overflow for far-apart values such as long.MinValue and long.MaxValue.
            return hnField < obj.hnField ? -1 : (hnField > obj.hnField ? 1 : 0);
        }

        public int CompareTo(object obj) => CompareTo((Position)obj);

        public int CompareTo(object obj, IComparer comp) => CompareTo((Position)obj);

        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // With the fold seed at 0, the hash is the constant plus the long's own hash: hn 8
            // hashes to -1640531527 + 8 = -1640531519.
            return -1640531527 + (hnField.GetHashCode() + ((num << 6) + (num >> 2)));
        }

        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// The comparer is not used; two positions are equal exactly when their indices are.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) => obj is Position other && hnField == other.hnField;

        public bool Equals(Position obj) => obj != null && hnField == obj.hnField;

        public sealed override bool Equals(object obj) => obj is Position other && Equals(other);
    }
}
