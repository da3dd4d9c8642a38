/*
 * A two-case union for parsed member expressions: either an access of a named member on another
 * token, or a bare identifier. Tag is 0 for access and 1 for identifier, and it steers comparison,
 * equality and hashing before any payload is read. Because an access holds a PVal of MemberToken
 * as its instance, comparing or hashing a chain recurses through PVal and MemberAccess back into
 * this type.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Trulla.Core.Parsing
{
    /// <summary>
    /// The parsed form of a member expression: MemberExp before typing, with PVal where MemberExp
    /// has TVal. Every AccessToken sorts before every IdentToken.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class MemberToken : IEquatable<MemberToken>, IStructuralEquatable, IComparable<MemberToken>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The internal constructor stops code outside this assembly from adding cases, so the type
        /// tests below can treat anything that is not an IdentToken as an AccessToken.
        /// </summary>
        internal MemberToken() { }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static MemberToken NewAccessToken(MemberAccess<PVal<MemberToken>, string> item) => new MemberToken.AccessToken(item);

        public bool IsAccessToken => this is MemberToken.AccessToken;

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static MemberToken NewIdentToken(string item) => new MemberToken.IdentToken(item);

        public bool IsIdentToken => this is MemberToken.IdentToken;

        public int Tag => this is IdentToken ? 1 : 0;

        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MemberToken, string>, Unit, string, string, MemberToken>("%+A")).Invoke(this);

        public int CompareTo(MemberToken obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

        public int CompareTo(object obj) => CompareTo((MemberToken)obj);

        public int CompareTo(object obj, IComparer comp)
        {
            MemberToken other = (MemberToken)obj;
            if (other == null)
                return 1;
            // Differing cases are ordered by tag alone. An access compared with an identifier
            // gives 0 - 1 = -1, so access z.z sorts before identifier a whatever the payloads.
            if (Tag != other.Tag)
                return Tag - other.Tag;
            // Equal tags mean other is the same case, so its cast succeeds. An access compares its
            // MemberAccess: the instance token's range and value first, then the member name.
            if (this is MemberToken.AccessToken accessToken)
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, accessToken.item, ((MemberToken.AccessToken)other).item);
            // Identifiers compare by ordinal code units and ignore comp: "B" (66) sorts before "a"
            // (97).
            return string.CompareOrdinal(((MemberToken.IdentToken)this).item, ((MemberToken.IdentToken)other).item);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (this is MemberToken.AccessToken accessToken)
            {
                int num = 0;
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, accessToken.item) + ((num << 6) + (num >> 2)));
            }
            // The identifier case mixes in its tag: (1 << 6) + (1 >> 2) = 64 is added to the
            // constant and the string hash, with a null string hashing as 0. The access case
            // starts from 0 and adds nothing.
            int tag = 1;
            string item = ((MemberToken.IdentToken)this).item;
            return -1640531527 + ((item == null ? 0 : item.GetHashCode()) + ((tag << 6) + (tag >> 2)));
        }

        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Type and tag are checked first, so the casts that follow always hit the matching
            // case; identifiers use ordinal string equality whatever comparer is passed.
            if (!(obj is MemberToken other) || Tag != other.Tag)
                return false;
            return this is MemberToken.AccessToken accessToken
                ? LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, accessToken.item, ((MemberToken.AccessToken)other).item)
                : string.Equals(((MemberToken.IdentToken)this).item, ((MemberToken.IdentToken)other).item);
        }

        public bool Equals(MemberToken obj)
        {
            if (obj == null || Tag != obj.Tag)
                return false;
            return this is MemberToken.AccessToken accessToken
                ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(accessToken.item, ((MemberToken.AccessToken)obj).item)
                : string.Equals(((MemberToken.IdentToken)this).item, ((MemberToken.IdentToken)obj).item);
        }

        public sealed override bool Equals(object obj) => obj is MemberToken other && Equals(other);

        [Serializable]
        public class AccessToken : MemberToken
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly MemberAccess<PVal<MemberToken>, string> item;

            internal AccessToken(MemberAccess<PVal<MemberToken>, string> item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public MemberAccess<PVal<MemberToken>, string> Item => item;
        }

        [Serializable]
        public class IdentToken : MemberToken
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            internal IdentToken(string item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public string Item => item;
        }
    }
}
