/*
 * Holds a record type's identifying type variable with its list of fields, and orders, equates and
 * hashes by id before fields. The id comparison is TVar's numeric one, and the field list goes
 * through F# list comparison and equality. Two definitions with the same id are therefore told
 * apart by their fields.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Trulla.Core
{
    /// <summary>
    /// A record type that solving defines: id is the type variable that Typ.Record names, fields
    /// its fields. Orders by id, then fields.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class RecordDef : IEquatable<RecordDef>, IStructuralEquatable, IComparable<RecordDef>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TVar idField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<Field> fieldsField;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public TVar id
        {
            [DebuggerNonUserCode]
            get { return idField; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpList<Field> fields
        {
            [DebuggerNonUserCode]
            get { return fieldsField; }
        }

        public RecordDef(TVar id, FSharpList<Field> fields)
        {
            idField = id;
            fieldsField = fields;
        }

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RecordDef, string>, Unit, string, string, RecordDef>("%+A")).Invoke(this);

        public int CompareTo(RecordDef obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

        public int CompareTo(object obj) => CompareTo((RecordDef)obj);

        public int CompareTo(object obj, IComparer comp)
        {
            RecordDef other = (RecordDef)obj;
            if (other == null)
            {
                return 1;
            }
            // Definitions with different type variables are ordered by number alone, so TVar 1
            // sorts before TVar 2 whatever their fields.
            int num = idField.CompareTo((object)other.idField, comp);
            if (num != 0)
            {
                return num;
            }
            // Equal ids fall back to the F# list ordering, element by element with the given
            // comparer. A list that is a prefix of the other sorts first, and two empty lists tie.
            return fieldsField.CompareTo(other.fieldsField, comp);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // Folds the fields' hash first and the id last, with the shared constant-and-shift
            // step.
            num = -1640531527 + (fieldsField.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            return -1640531527 + (idField.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        }

        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is RecordDef other && idField.Equals((object)other.idField, comp) && fieldsField.Equals(other.fieldsField, comp);

        /// <summary>
        /// A null argument is unequal; the field lists are compared with F# generic equality rather
        /// than a passed comparer.
        /// </summary>
        public bool Equals(RecordDef obj) =>
            obj != null && idField.Equals(obj.idField) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(fieldsField, obj.fieldsField);

        public sealed override bool Equals(object obj) => obj is RecordDef other && Equals(other);
    }
}
