/*
 * Spans the source from a start position to an end position and orders, equates and hashes by
 * both, start first. Each operation defers to Position's own members for the two ends, so a range
 * compares exactly as its start index and then its end index do.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Trulla.Core
{
    /// <summary>
    /// A span of the template source from hq, the start, to hr, the end. Orders by hq, then hr.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Range : IEquatable<Range>, IStructuralEquatable, IComparable<Range>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Position hqField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Position hrField;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Position hq
        {
            [DebuggerNonUserCode]
            get { return hqField; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Position hr
        {
            [DebuggerNonUserCode]
            get { return hrField; }
        }

        public Range(Position hq, Position hr)
        {
            hqField = hq;
            hrField = hr;
        }

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Range, string>, Unit, string, string, Range>("%+A")).Invoke(this);

        public int CompareTo(Range obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

        public int CompareTo(object obj) => CompareTo((Range)obj);

        public int CompareTo(object obj, IComparer comp)
        {
            Range other = (Range)obj;
            if (other == null)
            {
                return 1;
            }
            // Start decides first. Span(2, 6) against Span(4, 9) gives -1 from 2 < 4 without
            // reading the ends; Span(8, 12) against Span(8, 17) ties on start and is ordered by 12
            // < 17.
            int num = hqField.CompareTo((object)other.hqField, comp);
            if (num != 0)
            {
                return num;
            }
            return hrField.CompareTo((object)other.hrField, comp);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // Hashes the end first and the start last, each fold adding the fixed constant and the
            // shifted previous value.
            num = -1640531527 + (hrField.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            return -1640531527 + (hqField.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        }

        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Both positions must match; Position ignores the comparer, so comp has no effect here.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is Range other && hqField.Equals((object)other.hqField, comp) && hrField.Equals((object)other.hrField, comp);

        /// <summary>
        /// A null argument is unequal; otherwise the typed Position equality compares the indices.
        /// </summary>
        public bool Equals(Range obj) => obj != null && hqField.Equals(obj.hqField) && hrField.Equals(obj.hrField);

        public sealed override bool Equals(object obj) => obj is Range other && Equals(other);
    }
}
