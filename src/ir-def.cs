/*
 * Defines two immutable data types with structural equality, hashing and ordering. MemberExp is a
 * two-case union: an identifier name, or a member access over TVal<MemberExp> with string member
 * names. Ast is a record pairing a list of TExp with a map from TVar to MemberExp. Each method
 * first splits on the case tag, then hands the nested payloads to FSharp.Core generic comparers,
 * which call back into these methods for MemberExp values found inside Ast lists and maps.
 * Ordering puts every access expression before every identifier.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Trulla.Core
{
    /// <summary>
    /// Closed union: the constructor is internal and the only subclasses are the nested AccessExp
    /// (tag 0) and IdentExp (tag 1), so each instance test below covers one of exactly two cases.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class MemberExp : IEquatable<MemberExp>, IStructuralEquatable, IComparable<MemberExp>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Internal so that outside code cannot add further cases that the tag-based equality and
        /// ordering would misclassify as IdentExp or AccessExp.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MemberExp))]
        [DebuggerNonUserCode]
        internal MemberExp() { }
        /// <summary>
        /// Factory for case 0; the item is stored as given, with no null check.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static MemberExp NewAccessExp(MemberAccess<TVal<MemberExp>, string> item) => new MemberExp.AccessExp(item);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAccessExp
        {
            [DebuggerNonUserCode]
            get => this is MemberExp.AccessExp;
        }
        /// <summary>
        /// Factory for case 1; a null name is accepted and hashes as 0 in GetHashCode.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static MemberExp NewIdentExp(string item) => new MemberExp.IdentExp(item);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsIdentExp
        {
            [DebuggerNonUserCode]
            get => this is MemberExp.IdentExp;
        }
        /// <summary>
        /// Derived from the runtime type rather than a stored field: IdentExp gives 1 and anything
        /// else gives 0.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get => !(this is IdentExp) ? 0 : 1;
        }
        /// <summary>
        /// Debugger text from FSharp.Core structured %A formatting, used by the DebuggerDisplay
        /// attribute on the union and on both cases.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString((PrintfFormat<FSharpFunc<MemberExp, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<MemberExp, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        /// <summary>
        /// Formats the whole value tree with %A, so nested access payloads are printed recursively.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString((PrintfFormat<FSharpFunc<MemberExp, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<MemberExp, string>, Unit, string, string, MemberExp>("%+A")).Invoke(this);
        /// <summary>
        /// Orders first by tag, then by payload, e.g. an AccessExp against an IdentExp gives 0 - 1
        /// = -1, and a null argument sorts before any instance.
        /// </summary>
        public int CompareTo(MemberExp obj)
        {
            if (this == (object)null)
                return obj != null ? -1 : 0;
            if (obj != null)
            {
                // Tags are recomputed from type tests rather than read from the Tag property; they
                // must agree with it.
                int thisTag = this is MemberExp.IdentExp ? 1 : 0;
                int otherTag = obj is MemberExp.IdentExp ? 1 : 0;
                if (thisTag == otherTag)
                {
                    // Same tag and this is an access, so obj must be one too and the cast cannot
                    // fail.
                    if (this is MemberExp.AccessExp)
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<MemberAccess<TVal<MemberExp>, string>>(LanguagePrimitives.GenericComparer, ((MemberExp.AccessExp)this).item, ((MemberExp.AccessExp)obj).item);
                    MemberExp.IdentExp identExp = (MemberExp.IdentExp)this;
                    MemberExp.IdentExp otherIdentExp = (MemberExp.IdentExp)obj;
                    // Identifier names go through the generic comparer, which orders strings
                    // ordinally, so "B" sorts before "a".
                    return LanguagePrimitives.GenericComparer.Compare((object)identExp.item, (object)otherIdentExp.item);
                }
                // Difference of tags is only -1 or 1 here, so the result never overflows.
                return thisTag - otherTag;
            }
            // A non-null value is greater than null.
            return 1;
        }
        /// <summary>
        /// Throws InvalidCastException for a non-MemberExp argument; a null argument casts fine and
        /// yields 1.
        /// </summary>
        public int CompareTo(object obj) => this.CompareTo((MemberExp)obj);
        /// <summary>
        /// Structural variant: the supplied comparer reaches only the access payload, while
        /// identifier names are always compared with string.CompareOrdinal.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            MemberExp other = (MemberExp)obj;
            if (this == (object)null)
                return other != null ? -1 : 0;
            if ((MemberExp)obj != null)
            {
                int thisTag = this is MemberExp.IdentExp ? 1 : 0;
                int otherTag = other is MemberExp.IdentExp ? 1 : 0;
                if (thisTag == otherTag)
                {
                    if (this is MemberExp.AccessExp)
                    {
                        MemberExp.AccessExp accessExp = (MemberExp.AccessExp)this;
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<MemberAccess<TVal<MemberExp>, string>>(comp, accessExp.item, ((MemberExp.AccessExp)other).item);
                    }
                    MemberExp.IdentExp identExp = (MemberExp.IdentExp)this;
                    return string.CompareOrdinal(identExp.item, ((MemberExp.IdentExp)other).item);
                }
                return thisTag - otherTag;
            }
            return 1;
        }
        /// <summary>
        /// Mixes the tag with the payload hash; for an access the tag is 0, so the mix term is 0 +
        /// 0 and the hash is -1640531527 plus the payload hash under comp.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == (object)null)
                return 0;
            int num = 0;
            if (this is MemberExp.AccessExp)
            {
                MemberExp.AccessExp accessExp = (MemberExp.AccessExp)this;
                // With num = 0 the shift terms vanish, leaving only the constant plus the item
                // hash; unchecked int arithmetic lets this wrap silently.
                int hashCode = num + ((num << 6) + (num >> 2)) - 1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<MemberAccess<TVal<MemberExp>, string>>(comp, accessExp.item);
                return hashCode;
            }
            MemberExp.IdentExp identExp = (MemberExp.IdentExp)this;
            int tag = 1;
            // Identifier hashes use string.GetHashCode directly, ignoring comp, and a null name
            // contributes 0.
            int itemHash = identExp.item == null ? 0 : identExp.item.GetHashCode();
            // Tag 1 gives (1 << 6) + (1 >> 2) = 64 + 0 = 64, so the hash is 64 - 1640531527 +
            // itemHash, which keeps equal names in different cases apart.
            int hashCode1 = ((tag << 6) + (tag >> 2)) - 1640531527 + itemHash;
            return hashCode1;
        }
        /// <summary>
        /// Uses the FSharp.Core generic equality comparer so that it agrees with Equals(MemberExp).
        /// </summary>
        public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// Returns false for any argument that is not a MemberExp, including null, instead of
        /// throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this == null)
                return obj == null;
            if (!(obj is MemberExp))
                return false;
            MemberExp other = (MemberExp)obj;
            int thisTag = this is MemberExp.IdentExp ? 1 : 0;
            int otherTag = other is MemberExp.IdentExp ? 1 : 0;
            if (thisTag != otherTag)
                return false;
            // Access payloads use the supplied comparer; identifier names use ordinal string
            // equality.
            return this is MemberExp.AccessExp ? LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<MemberAccess<TVal<MemberExp>, string>>(comp, ((MemberExp.AccessExp)this).item, ((MemberExp.AccessExp)other).item) : string.Equals(((MemberExp.IdentExp)this).item, ((MemberExp.IdentExp)other).item);
        }
        /// <summary>
        /// Typed equality: different tags are never equal, and identifier names match with ordinal
        /// string equality.
        /// </summary>
        public bool Equals(MemberExp obj)
        {
            if (this == (object)null)
                return obj == null;
            if (obj == (object)null)
                return false;
            int thisTag = this is MemberExp.IdentExp ? 1 : 0;
            int otherTag = obj is MemberExp.IdentExp ? 1 : 0;
            if (thisTag != otherTag)
                return false;
            // Access payloads use FSharp.Core generic equality without an external comparer,
            // recursing through nested MemberExp values.
            return this is MemberExp.AccessExp ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<MemberAccess<TVal<MemberExp>, string>>(((MemberExp.AccessExp)this).item, ((MemberExp.AccessExp)obj).item) : string.Equals(((MemberExp.IdentExp)this).item, ((MemberExp.IdentExp)obj).item);
        }
        /// <summary>
        /// Sealed together with GetHashCode so the two cannot drift apart in the case subclasses.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (!(obj is MemberExp other))
                return false;
            return this.Equals(other);
        }
        /// <summary>
        /// Access case; its single payload is exposed read-only through Item.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(MemberExp.AccessExpDebugTypeProxy))]
        public class AccessExp : MemberExp
        {
            /// <summary>
            /// Readonly payload read directly by the comparison and hashing methods of the base
            /// class.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly MemberAccess<TVal<MemberExp>, string> item;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MemberExp))]
            [DebuggerNonUserCode]
            internal AccessExp(MemberAccess<TVal<MemberExp>, string> item)
              : base()
            {
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public MemberAccess<TVal<MemberExp>, string> Item
            {
                [DebuggerNonUserCode]
                get => this.item;
            }
        }
        /// <summary>
        /// Identifier case holding a bare name string, which may be null.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(MemberExp.IdentExpDebugTypeProxy))]
        public class IdentExp : MemberExp
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MemberExp))]
            [DebuggerNonUserCode]
            internal IdentExp(string item)
              : base()
            {
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get => this.item;
            }
        }
        /// <summary>
        /// Debugger view that shows only the Item payload of an AccessExp.
        /// </summary>
        [SpecialName]
        internal class AccessExpDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal MemberExp.AccessExp _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MemberExp))]
            [DebuggerNonUserCode]
            public AccessExpDebugTypeProxy(MemberExp.AccessExp obj) => this._obj = obj;
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public MemberAccess<TVal<MemberExp>, string> Item
            {
                [DebuggerNonUserCode]
                get => this._obj.item;
            }
        }
        /// <summary>
        /// Debugger view that shows only the name of an IdentExp.
        /// </summary>
        [SpecialName]
        internal class IdentExpDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal MemberExp.IdentExp _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MemberExp))]
            [DebuggerNonUserCode]
            public IdentExpDebugTypeProxy(MemberExp.IdentExp obj) => this._obj = obj;
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get => this._obj.item;
            }
        }
    }
    /// <summary>
    /// Record of the expression tree and the TVar-to-MemberExp map; equality and ordering depend on
    /// both fields.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Ast : IEquatable<Ast>, IStructuralEquatable, IComparable<Ast>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing field for tree; it is set only in the constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<TExp> _tree;
        /// <summary>
        /// Backing field for tvarToMemberExp; map equality and ordering compare both the keys and
        /// the MemberExp values.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpMap<TVar, MemberExp> _tvarToMemberExp;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpList<TExp> tree
        {
            [DebuggerNonUserCode]
            get => this._tree;
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpMap<TVar, MemberExp> tvarToMemberExp
        {
            [DebuggerNonUserCode]
            get => this._tvarToMemberExp;
        }
        /// <summary>
        /// Stores both arguments unchanged; null is not rejected here, but a null tree would throw
        /// in CompareTo, GetHashCode and Equals.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Ast))]
        public Ast(FSharpList<TExp> tree, FSharpMap<TVar, MemberExp> tvarToMemberExp)
        {
            this._tree = tree;
            this._tvarToMemberExp = tvarToMemberExp;
        }
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString((PrintfFormat<FSharpFunc<Ast, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<Ast, string>, Unit, string, string, Ast>("%+A")).Invoke(this);
        /// <summary>
        /// Lexicographic: tree first, and the map decides only when the trees compare equal, e.g.
        /// trees giving 0 and maps giving 1 yield 1.
        /// </summary>
        public int CompareTo(Ast obj)
        {
            if (this == (object)null)
                return obj != null ? -1 : 0;
            if (obj != null)
            {
                // List comparison uses the generic comparer, which reaches TExp elements through
                // their own comparison.
                int result = this._tree.CompareTo((object)obj._tree, LanguagePrimitives.GenericComparer);
                if (result < 0)
                    return result;
                // A positive tree result is returned as is; only zero falls through to the map
                // comparison.
                return result > 0 ? result : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<TVar, MemberExp>>(LanguagePrimitives.GenericComparer, this._tvarToMemberExp, obj._tvarToMemberExp);
            }
            return 1;
        }
        public int CompareTo(object obj) => this.CompareTo((Ast)obj);
        /// <summary>
        /// Same order as CompareTo(Ast), but the supplied comparer is threaded into both the list
        /// and the map comparison.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            Ast ast = (Ast)obj;
            if (this == (object)null)
                return ast != null ? -1 : 0;
            if ((Ast)obj != null)
            {
                int result = this._tree.CompareTo((object)ast._tree, comp);
                if (result < 0)
                    return result;
                return result > 0 ? result : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<TVar, MemberExp>>(comp, this._tvarToMemberExp, ast._tvarToMemberExp);
            }
            return 1;
        }
        /// <summary>
        /// Combines the map hash first, then folds the tree hash in with the same shift-and-add
        /// step used by MemberExp.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == (object)null)
                return 0;
            int num = 0;
            // Starting from 0 the shift terms are 0, so this is just -1640531527 plus the map
            // hash.
            int hashCode1 = num + ((num << 6) + (num >> 2)) - 1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpMap<TVar, MemberExp>>(comp, this._tvarToMemberExp);
            // Second round: the running hash is shifted left 6 and right 2, the shifts are added,
            // and the constant and the tree hash are added on top; unchecked int arithmetic wraps.
            int hashCode2 = ((hashCode1 << 6) + (hashCode1 >> 2)) - 1640531527 + this._tree.GetHashCode(comp);
            return hashCode2;
        }
        public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// Non-Ast arguments, including null, give false; the map is examined only if the trees are
        /// equal.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this == null)
                return obj == null;
            if (!(obj is Ast))
                return false;
            Ast other = (Ast)obj;
            return this._tree.Equals((object)other._tree, comp) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpMap<TVar, MemberExp>>(comp, this._tvarToMemberExp, other._tvarToMemberExp);
        }
        /// <summary>
        /// Two non-null Asts are equal only when both tree and map are equal under FSharp.Core
        /// generic equality; a null argument gives false.
        /// </summary>
        public bool Equals(Ast obj)
        {
            return this != null ? obj != null ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<TExp>>(this._tree, obj._tree) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpMap<TVar, MemberExp>>(this._tvarToMemberExp, obj._tvarToMemberExp) : false : obj == null;
        }
        /// <summary>
        /// Sealed together with GetHashCode so that equal Asts always hash alike.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (!(obj is Ast other))
                return false;
            return this.Equals(other);
        }
    }
}
