/*
 * Represents one node of a template tree as a tagged union with five cases: literal text, a hole,
 * a for loop, an if and an else. Each case is a nested subclass that passes a fixed tag (0 to 4)
 * to the base constructor. The For, If and Else cases hold child node lists, which makes the tree
 * recursive. Equality, hashing and ordering are structural. Every one of these methods first
 * dispatches on the tag and then casts to the matching subclass to reach its fields, then recurses
 * into child lists through the F# list's own structural members.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Trulla.Core
{
    /// <summary>
    /// Debugger views show the result of __DebugDisplay rather than the type name. The base
    /// constructor is internal, so outside code cannot add cases. Because of that, the switches
    /// below can treat any tag that is not 0 to 3 as Else.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class TExp : IEquatable<TExp>, IStructuralEquatable, IComparable<TExp>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Added at every CombineHash step, so it enters each node's hash once per combined field.
        /// </summary>
        private const int HashSeed = -1640531527;

        /// <summary>
        /// Case discriminator fixed at construction: 0 Text, 1 Hole, 2 For, 3 If, 4 Else. Each cast
        /// in the switch statements is valid only because a subclass always passes its own number
        /// here.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// Reached only through the nested case constructors, which supply the tag themselves.
        /// </summary>
        internal TExp(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Public way to build a Text node; the case constructors themselves are internal. A null
        /// string is accepted here, and equality and hashing treat it consistently.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static TExp NewText(string item)
        {
            return new Text(item);
        }

        /// <summary>
        /// The Is* properties only compare Tag, so they cost no type test.
        /// </summary>
        public bool IsText
        {
            get { return Tag == 0; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static TExp NewHole(TVal<MemberExp> item)
        {
            return new Hole(item);
        }

        public bool IsHole
        {
            get { return Tag == 1; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static TExp NewFor(TVal<string> _ident, TVal<MemberExp> _exp, PVal<FSharpOption<string>> _sep, FSharpList<TExp> _body)
        {
            return new For(_ident, _exp, _sep, _body);
        }

        public bool IsFor
        {
            get { return Tag == 2; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static TExp NewIf(TVal<MemberExp> _cond, FSharpList<TExp> _body)
        {
            return new If(_cond, _body);
        }

        public bool IsIf
        {
            get { return Tag == 3; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static TExp NewElse(TVal<MemberExp> _cond, FSharpList<TExp> _body)
        {
            return new Else(_cond, _body);
        }

        public bool IsElse
        {
            get { return Tag == 4; }
        }

        public int Tag
        {
            get { return _tag; }
        }

        /// <summary>
        /// Formats the node with F# structured "%A" printing, which renders nested bodies
        /// recursively.
        /// </summary>
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TExp, string>>(
                new PrintfFormat<FSharpFunc<TExp, string>, Unit, string, string, TExp>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TExp, string>>(
                new PrintfFormat<FSharpFunc<TExp, string>, Unit, string, string, TExp>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Ordering with the default F# generic comparer passed down to the fields.
        /// </summary>
        public int CompareTo(TExp obj)
        {
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// Any non-null argument that is not a TExp throws InvalidCastException here. A null
        /// argument passes through and compares as greater than nothing, that is, this instance
        /// sorts after null.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((TExp)obj);
        }

        /// <summary>
        /// Orders first by case and then field by field, stopping at the first field that differs.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            TExp other = (TExp)obj;
            if (other == null)
            {
                return 1;
            }
            // Different cases compare by tag difference. For example, Text (0) against If (3)
            // returns -3, so all Text nodes sort before all If nodes whatever their contents.
            if (_tag != other._tag)
            {
                return _tag - other._tag;
            }

            int result;
            switch (Tag)
            {
                case 0:
                    // Text uses ordinal character comparison and does not consult comp.
                    return string.CompareOrdinal(((Text)this).item, ((Text)other).item);
                case 1:
                    return ((Hole)this).item.CompareTo(((Hole)other).item, comp);
                case 2:
                {
                    For left = (For)this;
                    For right = (For)other;
                    // The order of fields decides the result. Two loops over different idents are
                    // ordered by ident even when their bodies differ.
                    result = left._ident.CompareTo(right._ident, comp);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = left._exp.CompareTo(right._exp, comp);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = left._sep.CompareTo(right._sep, comp);
                    if (result != 0)
                    {
                        return result;
                    }
                    // Compares child lists element by element, which recurses back into this
                    // method for each nested TExp.
                    return left._body.CompareTo(right._body, comp);
                }
                case 3:
                {
                    If left = (If)this;
                    If right = (If)other;
                    result = left._cond.CompareTo(right._cond, comp);
                    if (result != 0)
                    {
                        return result;
                    }
                    return left._body.CompareTo(right._body, comp);
                }
                // Reached only for tag 4, given the fixed set of cases.
                default:
                {
                    Else left = (Else)this;
                    Else right = (Else)other;
                    result = left._cond.CompareTo(right._cond, comp);
                    if (result != 0)
                    {
                        return result;
                    }
                    return left._body.CompareTo(right._body, comp);
                }
            }
        }

        /// <summary>
        /// Mixes one field hash into the accumulator. For example, acc 2 gives
        /// (2&lt;&lt;6)+(2&gt;&gt;2) = 128+0, so the result is HashSeed + hash + 128. The addition
        /// is unchecked and wraps on overflow.
        /// </summary>
        private static int CombineHash(int acc, int hash)
        {
            return HashSeed + (hash + ((acc << 6) + (acc >> 2)));
        }

        /// <summary>
        /// Seeds the accumulator with the tag, so equal field hashes in different cases still give
        /// different starting values.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int acc;
            switch (Tag)
            {
                case 0:
                {
                    string item = ((Text)this).item;
                    // A null Text item hashes as 0, which matches Equals treating two null items
                    // as equal.
                    return CombineHash(0, item == null ? 0 : item.GetHashCode());
                }
                case 1:
                    return CombineHash(1, ((Hole)this).item.GetHashCode(comp));
                case 2:
                {
                    For self = (For)this;
                    // Fields combine in the reverse of their comparison order, body first and
                    // ident last. Reordering them changes every For hash value but not its
                    // agreement with Equals.
                    acc = CombineHash(2, self._body.GetHashCode(comp));
                    acc = CombineHash(acc, self._sep.GetHashCode(comp));
                    acc = CombineHash(acc, self._exp.GetHashCode(comp));
                    acc = CombineHash(acc, self._ident.GetHashCode(comp));
                    return acc;
                }
                case 3:
                {
                    If self = (If)this;
                    acc = CombineHash(3, self._body.GetHashCode(comp));
                    return CombineHash(acc, self._cond.GetHashCode(comp));
                }
                default:
                {
                    Else self = (Else)this;
                    acc = CombineHash(4, self._body.GetHashCode(comp));
                    return CombineHash(acc, self._cond.GetHashCode(comp));
                }
            }
        }

        /// <summary>
        /// Sealed so that subclasses cannot break the agreement between hashing and equality.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Returns false for null, for a non-TExp or for a different case before looking at any
        /// field. The comparer is passed down to every field, including the child lists.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            TExp other = obj as TExp;
            if (other == null || _tag != other._tag)
            {
                return false;
            }

            switch (Tag)
            {
                case 0:
                    // Text ignores comp and compares the strings by ordinal value.
                    return string.Equals(((Text)this).item, ((Text)other).item);
                case 1:
                    return ((Hole)this).item.Equals(((Hole)other).item, comp);
                case 2:
                {
                    For left = (For)this;
                    For right = (For)other;
                    return left._ident.Equals(right._ident, comp)
                        && left._exp.Equals(right._exp, comp)
                        && left._sep.Equals(right._sep, comp)
                        && left._body.Equals(right._body, comp);
                }
                case 3:
                {
                    If left = (If)this;
                    If right = (If)other;
                    return left._cond.Equals(right._cond, comp)
                        && left._body.Equals(right._body, comp);
                }
                default:
                {
                    Else left = (Else)this;
                    Else right = (Else)other;
                    return left._cond.Equals(right._cond, comp)
                        && left._body.Equals(right._body, comp);
                }
            }
        }

        /// <summary>
        /// Same checks as the comparer overload, but fields use their own Equals. Child lists go
        /// through F#'s equivalence-relation generic equality, which recurses into nested nodes.
        /// </summary>
        public bool Equals(TExp obj)
        {
            if (obj == null || _tag != obj._tag)
            {
                return false;
            }

            switch (Tag)
            {
                case 0:
                    return string.Equals(((Text)this).item, ((Text)obj).item);
                case 1:
                    return ((Hole)this).item.Equals(((Hole)obj).item);
                case 2:
                {
                    For left = (For)this;
                    For right = (For)obj;
                    return left._ident.Equals(right._ident)
                        && left._exp.Equals(right._exp)
                        && left._sep.Equals(right._sep)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<TExp>>(left._body, right._body);
                }
                case 3:
                {
                    If left = (If)this;
                    If right = (If)obj;
                    return left._cond.Equals(right._cond)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<TExp>>(left._body, right._body);
                }
                default:
                {
                    Else left = (Else)this;
                    Else right = (Else)obj;
                    return left._cond.Equals(right._cond)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<TExp>>(left._body, right._body);
                }
            }
        }

        /// <summary>
        /// Forwards to the typed overload, so the default comparer overload is not used by object
        /// equality.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            TExp other = obj as TExp;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }

        /// <summary>
        /// Literal template text. The item may be null.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Text : TExp
        {
            internal readonly string item;

            internal Text(string item) : base(0)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public string Item
            {
                get { return item; }
            }
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Hole : TExp
        {
            /// <summary>
            /// Leaf case holding a single member expression wrapped in TVal.
            /// </summary>
            internal readonly TVal<MemberExp> item;

            internal Hole(TVal<MemberExp> item) : base(1)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public TVal<MemberExp> Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Loop case. It binds ident to each element of what exp yields and renders body for each
        /// one.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class For : TExp
        {
            internal readonly TVal<string> _ident;
            internal readonly TVal<MemberExp> _exp;
            /// <summary>
            /// Optional separator; None and Some of a string compare and hash as different values.
            /// </summary>
            internal readonly PVal<FSharpOption<string>> _sep;
            /// <summary>
            /// Child nodes. An empty list is valid and compares lower than any non-empty one.
            /// </summary>
            internal readonly FSharpList<TExp> _body;

            internal For(TVal<string> _ident, TVal<MemberExp> _exp, PVal<FSharpOption<string>> _sep, FSharpList<TExp> _body) : base(2)
            {
                this._ident = _ident;
                this._exp = _exp;
                this._sep = _sep;
                this._body = _body;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public TVal<string> ident
            {
                get { return _ident; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            public TVal<MemberExp> exp
            {
                get { return _exp; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
            public PVal<FSharpOption<string>> sep
            {
                get { return _sep; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
            public FSharpList<TExp> body
            {
                get { return _body; }
            }
        }

        /// <summary>
        /// Conditional case. Its body is a nested node list with the same structural rules as For.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class If : TExp
        {
            internal readonly TVal<MemberExp> _cond;
            internal readonly FSharpList<TExp> _body;

            internal If(TVal<MemberExp> _cond, FSharpList<TExp> _body) : base(3)
            {
                this._cond = _cond;
                this._body = _body;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public TVal<MemberExp> cond
            {
                get { return _cond; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
            public FSharpList<TExp> body
            {
                get { return _body; }
            }
        }

        /// <summary>
        /// Holds its own condition and body. Tag 4 places it last in ordering after every other
        /// case.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Else : TExp
        {
            internal readonly TVal<MemberExp> _cond;
            internal readonly FSharpList<TExp> _body;

            internal Else(TVal<MemberExp> _cond, FSharpList<TExp> _body) : base(4)
            {
                this._cond = _cond;
                this._body = _body;
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public TVal<MemberExp> cond
            {
                get { return _cond; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
            public FSharpList<TExp> body
            {
                get { return _body; }
            }
        }
    }
}
