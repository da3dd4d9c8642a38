/*
 * Pairs an instance expression with a member name and gives the pair ordering, equality and
 * hashing over both fields, instance first. The typed and object overloads of CompareTo,
 * GetHashCode and Equals reach the comparer-taking forms or the same F# generic primitives, so one
 * field order governs sorting and equality. The fields are set in the constructor, and no member
 * here writes them afterwards.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Trulla.Core
{
    /// <summary>
    /// A member read off an instance expression. Orders by instanceExp, then memberName.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class MemberAccess<TInstance, TMember> : IEquatable<MemberAccess<TInstance, TMember>>, IStructuralEquatable, IComparable<MemberAccess<TInstance, TMember>>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TInstance instanceExpField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TMember memberNameField;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public TInstance instanceExp
        {
            [DebuggerNonUserCode]
            get { return instanceExpField; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public TMember memberName
        {
            [DebuggerNonUserCode]
            get { return memberNameField; }
        }

        public MemberAccess(TInstance instanceExp, TMember memberName)
        {
            instanceExpField = instanceExp;
            memberNameField = memberName;
        }

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MemberAccess<TInstance, TMember>, string>, Unit, string, string, MemberAccess<TInstance, TMember>>("%+A")).Invoke(this);

        public int CompareTo(MemberAccess<TInstance, TMember> obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

        /// <summary>
        /// A non-null argument of another type throws InvalidCastException from the cast; null
        /// passes through and compares as smaller.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((MemberAccess<TInstance, TMember>)obj);

        public int CompareTo(object obj, IComparer comp)
        {
            MemberAccess<TInstance, TMember> other = (MemberAccess<TInstance, TMember>)obj;
            // A null other sorts before every instance, so this method returns 1.
            if (other == null)
            {
                return 1;
            }
            // The first nonzero comparison decides: for (user, "age") against (user, "name") the
            // instances tie at 0, and the member names then give a negative result.
            int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, instanceExpField, other.instanceExpField);
            if (num != 0)
            {
                return num;
            }
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, memberNameField, other.memberNameField);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // Fields are folded from last to first, starting from 0. Each step adds a fixed
            // constant, the field's hash, and the previous value shifted left 6 plus shifted right
            // 2. Int arithmetic here is unchecked, so large sums wrap rather than throw.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, memberNameField) + ((num << 6) + (num >> 2)));
            return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, instanceExpField) + ((num << 6) + (num >> 2)));
        }

        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is MemberAccess<TInstance, TMember> other
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, instanceExpField, other.instanceExpField)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, memberNameField, other.memberNameField);

        /// <summary>
        /// A null argument is unequal; otherwise both fields must match under F# generic equality,
        /// without any comparer passed in.
        /// </summary>
        public bool Equals(MemberAccess<TInstance, TMember> obj) =>
            obj != null
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(instanceExpField, obj.instanceExpField)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(memberNameField, obj.memberNameField);

        public sealed override bool Equals(object obj) => obj is MemberAccess<TInstance, TMember> other && Equals(other);
    }
}
