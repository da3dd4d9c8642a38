/*
 * Holds an error as an immutable pair of a source range and a message, with structural equality,
 * hashing and ordering. The range decides the order first, and the message, compared ordinally,
 * breaks ties. The generic overloads and the comparer-taking overloads use the same field order,
 * so sorting, hashing and equality agree with one another.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Trulla.Core
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class TrullaError : IEquatable<TrullaError>, IStructuralEquatable, IComparable<TrullaError>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The backing fields are set only by the constructor, and the public properties expose
        /// them read-only.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Range rangeField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string messageField;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Range range
        {
            [DebuggerNonUserCode]
            get
            {
                return rangeField;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string message
        {
            [DebuggerNonUserCode]
            get
            {
                return messageField;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TrullaError))]
        public TrullaError(Range range, string message)
        {
            rangeField = range;
            messageField = message;
        }

        public override String ToString()
        {
            // Formats with the F# %+A pattern, which prints the record structurally along with its
            // field values.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TrullaError, string>>(new PrintfFormat<FSharpFunc<TrullaError, string>, Unit, string, string, TrullaError>("%+A")).Invoke(this);
        }

        public int CompareTo(TrullaError obj)
        {
            if (obj != null)
            {
                // Ranges are compared with the generic comparer, and the ordinal message
                // comparison decides only when they tie at 0, so two errors at the same range sort
                // by character value, e.g. "B" (66) before "a" (97).
                int num = range.CompareTo(obj.range, LanguagePrimitives.GenericComparer);
                if (num < 0)
                {
                    return num;
                }

                if (num > 0)
                {
                    return num;
                }

                return string.Compare(message, obj.message, StringComparison.Ordinal);
            }

            // A null argument counts as smaller, so any error compares greater than null.
            return 1;
        }

        public int CompareTo(object obj)
        {
            // The cast throws for a non-null argument that is not a TrullaError, while null passes
            // through and yields 1.
            return CompareTo((TrullaError)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            TrullaError trullaError = (TrullaError)obj;
            if (trullaError != null)
            {
                // Unlike the overload without a comparer, this one passes the supplied comparer
                // down to the range comparison, while the message comparison stays ordinal.
                int num = range.CompareTo(trullaError.range, comp);
                if (num < 0)
                {
                    return num;
                }

                if (num > 0)
                {
                    return num;
                }

                return string.Compare(message, trullaError.message, StringComparison.Ordinal);
            }

            return 1;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // The message hash is mixed in first and the range hash second: starting from 0 with a
            // message hash h, this step gives -1640531527 + h, which the next line shifts and adds
            // into the range hash. A null message contributes 0.
            num = -1640531527 + ((message?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            return -1640531527 + (range.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            TrullaError obj2 = obj as TrullaError;
            if (obj2 == null)
            {
                return false;
            }

            TrullaError trullaError = (TrullaError)obj;
            // The comparer affects only range equality, and every equality overload compares
            // messages with ordinal string equality.
            if (!range.Equals(trullaError.range, comp))
            {
                return false;
            }

            return string.Equals(message, trullaError.message);
        }

        public bool Equals(TrullaError obj)
        {
            if (obj == null)
            {
                return false;
            }

            return range.Equals(obj.range) && string.Equals(message, obj.message);
        }

        public sealed override bool Equals(object obj)
        {
            TrullaError trullaError = obj as TrullaError;
            if (trullaError != null)
            {
                return Equals(trullaError);
            }

            return false;
        }
    }
}
