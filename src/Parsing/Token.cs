/*
 * Represents a token as one of six cases: literal text, a hole, a for carrying an identifier, an
 * expression and an optional separator, an if, and the payload-free else and end. The base class
 * stores an integer tag, and the four cases with data are nested subclasses built through the
 * static New* factories. Else and End are single shared base-class instances with no subclass.
 * Equality, hashing and ordering each switch on the tag and then cast both operands to the
 * matching subclass, so a tag must always agree with the runtime type. The debugger proxies expose
 * the payload fields, which are otherwise hidden from the debugger.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Trulla.Core.Parsing;

namespace Trulla.Core.Parsing
{
  /// <summary>
  /// Base of the union: callers test Tag or the Is* properties, or downcast to Text, Hole, For or
  /// If, to reach a case's data; Else and End are recognised only by their tag.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [RequireQualifiedAccess]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public class Token : IEquatable<Token>, IStructuralEquatable, IComparable<Token>, System.IComparable, IStructuralComparable
  {
    /// <summary>
    /// Case discriminator, fixed at construction; its values are the constants in Tags, and every
    /// comparison and hash below branches on it.
    /// </summary>
    [DebuggerBrowsable( DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so new cases come only from the subclasses here or the shared Else and End
    /// instances; a base instance given a payload tag would break the casts in Equals and
    /// CompareTo.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Token))]
    [DebuggerNonUserCode]
    internal Token(int _tag) { this._tag = _tag; }

    [DebuggerNonUserCode]
    [DebuggerBrowsable( DebuggerBrowsableState.Never)]
    public int Tag
    {
      [DebuggerNonUserCode]
      get
      {
        return _tag;
      }
    }

    /// <summary>
    /// These numbers also set the order between cases in CompareTo, so renumbering them changes how
    /// tokens of different kinds sort.
    /// </summary>
    public static class Tags
    {
      public const int Text = 0;
      public const int Hole = 1;
      public const int For = 2;
      public const int If = 3;
      public const int Else = 4;
      public const int End = 5;
    }

    /// <summary>
    /// Shared by every Else token, so reference equality also holds between two Else values from
    /// the Else property.
    /// </summary>
    [DebuggerBrowsable( DebuggerBrowsableState.Never)]
    internal static readonly Token _unique_Else = new Token( 4);

    /// <summary>
    /// Factory for literal text; a null string is accepted, and hashing handles it by using 0.
    /// </summary>
    [CompilationMapping( SourceConstructFlags.UnionCase, 0)]
    public static Token NewText( string item) { return new Token.Text(item); }

    [DebuggerNonUserCode]
    [DebuggerBrowsable( DebuggerBrowsableState.Never)]
    public bool IsText
    {
      [DebuggerNonUserCode]
      get
      {
        return this.Tag == Token.Tags.Text;
      }
    }

    [DebuggerBrowsable( DebuggerBrowsableState.Never)]
    internal static readonly Token _unique_End = new Token( 5);

    [CompilationMapping( SourceConstructFlags.UnionCase, 1)]
    public static Token NewHole( PVal<MemberToken> item) { return new Token.Hole(item); }

    [DebuggerNonUserCode]
    [DebuggerBrowsable( DebuggerBrowsableState.Never)]
    public bool IsHole
    {
      [DebuggerNonUserCode]
      get
      {
        return this.Tag == Token.Tags.Hole;
      }
    }

    /// <summary>
    /// The separator is an F# option inside PVal, so a for without a separator still carries a PVal
    /// value, holding None.
    /// </summary>
    [CompilationMapping( SourceConstructFlags.UnionCase, 2)]
    public static Token NewFor( PVal<string> _ident, PVal<MemberToken> _exp, PVal<FSharpOption< string>> _sep) { return new Token.For(_ident, _exp, _sep); }

    [DebuggerNonUserCode]
    [DebuggerBrowsable( DebuggerBrowsableState.Never)]
    public bool IsFor
    {
      [DebuggerNonUserCode]
      get
      {
        return this.Tag == Token.Tags.For;
      }
    }

    [CompilationMapping( SourceConstructFlags.UnionCase, 3)]
    public static Token NewIf( PVal<MemberToken> item) { return new Token.If(item); }

    [DebuggerNonUserCode]
    [DebuggerBrowsable( DebuggerBrowsableState.Never)]
    public bool IsIf
    {
      [DebuggerNonUserCode]
      get
      {
        return this.Tag == Token.Tags.If;
      }
    }

    /// <summary>
    /// Always hands back the same instance, so no allocation happens per use.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable( DebuggerBrowsableState.Never)]
    public static Token Else
    {
      [CompilationMapping( SourceConstructFlags.UnionCase, 4)]
      get
      {
        return _unique_Else;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable( DebuggerBrowsableState.Never)]
    public bool IsElse
    {
      [DebuggerNonUserCode]
      get
      {
        return this.Tag == Token.Tags.Else;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable( DebuggerBrowsableState.Never)]
    public static Token End
    {
      [CompilationMapping( SourceConstructFlags.UnionCase, 5)]
      get
      {
        return _unique_End;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable( DebuggerBrowsableState.Never)]
    public bool IsEnd
    {
      [DebuggerNonUserCode]
      get
      {
        return this.Tag == Token.Tags.End;
      }
    }

    /// <summary>
    /// Shown by the DebuggerDisplay attributes, so the debugger prints the token with F# structured
    /// formatting instead of the type name.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Token, string>>(new PrintfFormat<FSharpFunc<Token, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Uses the F# "%+A" structured format, so the text shows the case name and its fields.
    /// </summary>
    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Token, string>>(new PrintfFormat<FSharpFunc<Token, string>, Unit, string, string, Token>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Typed ordering delegates to the comparer-taking overload using F#'s generic comparer for the
    /// PVal fields.
    /// </summary>
    public int CompareTo(Token obj)
    {
      return CompareTo((object)obj, LanguagePrimitives.GenericComparer);
    }

    /// <summary>
    /// Casts the argument, so a non-Token object throws InvalidCastException, while null passes
    /// through and later yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return CompareTo((Token)obj);
    }

    /// <summary>
    /// Orders first by tag, then field by field within the same case, with each PVal field compared
    /// using the supplied comparer.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      Token other = (Token)obj;
      // Any token sorts after null.
      if (other == null)
      {
        return 1;
      }
      // Tag difference as the result: Text (0) against End (5) gives -5, and If (3) against Hole
      // (1) gives 2.
      if (this._tag != other._tag)
      {
        return this._tag - other._tag;
      }
      // Reaching here means both tags are equal, so casting other to the same subclass as this
      // cannot fail.
      switch (this.Tag)
      {
        case Token.Tags.Text:
          // Ordinal comparison, so "B" sorts before "a" because uppercase code points are lower.
          return string.CompareOrdinal(((Token.Text)this).item, ((Token.Text)other).item);
        case Token.Tags.Hole:
          return ((Token.Hole)this).item.CompareTo((object)((Token.Hole)other).item, comp);
        case Token.Tags.For:
        {
          Token.For self = (Token.For)this;
          Token.For that = (Token.For)other;
          // For tokens compare by identifier first, then expression, then separator; the first
          // nonzero result wins.
          int result = self._ident.CompareTo((object)that._ident, comp);
          if (result != 0)
          {
            return result;
          }
          result = self._exp.CompareTo((object)that._exp, comp);
          if (result != 0)
          {
            return result;
          }
          return self._sep.CompareTo((object)that._sep, comp);
        }
        case Token.Tags.If:
          return ((Token.If)this).item.CompareTo((object)((Token.If)other).item, comp);
        // Else and End carry no data, so two tokens of the same such case are always equal in
        // order.
        default:
          return 0;
      }
    }

    /// <summary>
    /// Mixes a running seed with a field hash; unchecked lets the sum wrap instead of throwing on
    /// overflow.
    /// </summary>
    private static int CombineHash(int seed, int hash)
    {
      unchecked
      {
        // With seed 2 the shift part is (2 << 6) + (2 >> 2) = 128 + 0, so the result is
        // -1640531527 + hash + 128.
        return -1640531527 + (hash + ((seed << 6) + (seed >> 2)));
      }
    }

    /// <summary>
    /// Each case seeds its hash with its own tag, so equal payloads in different cases still tend
    /// to hash apart.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      switch (this.Tag)
      {
        case Token.Tags.Text:
        {
          string text = ((Token.Text)this).item;
          // Text hashes through string.GetHashCode directly, not through comp; a null string
          // contributes 0, giving -1640531527.
          return CombineHash(0, text == null ? 0 : text.GetHashCode());
        }
        case Token.Tags.Hole:
          return CombineHash(1, ((Token.Hole)this).item.GetHashCode(comp));
        case Token.Tags.For:
        {
          Token.For self = (Token.For)this;
          // The seed starts at the For tag and the fields are folded separator, expression,
          // identifier, the reverse of the comparison order; changing this order changes every For
          // hash.
          int hash = 2;
          hash = CombineHash(hash, self._sep.GetHashCode(comp));
          hash = CombineHash(hash, self._exp.GetHashCode(comp));
          hash = CombineHash(hash, self._ident.GetHashCode(comp));
          return hash;
        }
        case Token.Tags.If:
          return CombineHash(3, ((Token.If)this).item.GetHashCode(comp));
        default:
          // Else and End hash to their tags, 4 and 5.
          return this._tag;
      }
    }

    /// <summary>
    /// Sealed so no case subclass can break the agreement between Equals and GetHashCode.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Structural equality using comp for the PVal fields; unlike the CompareTo overload, a
    /// non-Token argument gives false because of the as cast.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      Token other = obj as Token;
      // The tag check comes first so that the casts in the switch are always valid.
      if (other == null || this._tag != other._tag)
      {
        return false;
      }
      switch (this.Tag)
      {
        case Token.Tags.Text:
          // string.Equals is ordinal and case-sensitive and treats two nulls as equal.
          return string.Equals(((Token.Text)this).item, ((Token.Text)other).item);
        case Token.Tags.Hole:
          return ((Token.Hole)this).item.Equals((object)((Token.Hole)other).item, comp);
        case Token.Tags.For:
        {
          Token.For self = (Token.For)this;
          Token.For that = (Token.For)other;
          // Short-circuits, so the expression and separator are compared only when the identifiers
          // match.
          return self._ident.Equals((object)that._ident, comp)
            && self._exp.Equals((object)that._exp, comp)
            && self._sep.Equals((object)that._sep, comp);
        }
        case Token.Tags.If:
          return ((Token.If)this).item.Equals((object)((Token.If)other).item, comp);
        default:
          // Same tag with no payload means Else equals Else and End equals End.
          return true;
      }
    }

    /// <summary>
    /// Typed equality used by the sealed Equals(object); it calls each PVal field's own Equals
    /// instead of a supplied comparer.
    /// </summary>
    public bool Equals(Token obj)
    {
      if (obj == null || this._tag != obj._tag)
      {
        return false;
      }
      switch (this.Tag)
      {
        case Token.Tags.Text:
          return string.Equals(((Token.Text)this).item, ((Token.Text)obj).item);
        case Token.Tags.Hole:
          return ((Token.Hole)this).item.Equals(((Token.Hole)obj).item);
        case Token.Tags.For:
        {
          Token.For self = (Token.For)this;
          Token.For that = (Token.For)obj;
          return self._ident.Equals(that._ident)
            && self._exp.Equals(that._exp)
            && self._sep.Equals(that._sep);
        }
        case Token.Tags.If:
          return ((Token.If)this).item.Equals(((Token.If)obj).item);
        default:
          return true;
      }
    }

    /// <summary>
    /// Any non-Token argument, null included, is unequal.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      Token other = obj as Token;
      if (other != null)
      {
        return Equals(other);
      }
      return false;
    }

    /// <summary>
    /// Literal-text case; its only data is the string kept in item.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(Token.TextDebugTypeProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Text : Token
    {
      [DebuggerBrowsable( DebuggerBrowsableState.Never)]
      internal readonly string item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Token))]
      [DebuggerNonUserCode]
      internal Text( string item) : base(Token.Tags.Text) { this.item = item; }

      [CompilationMapping( SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public string Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Hole case holding one PVal of MemberToken.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(Token.HoleDebugTypeProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Hole : Token
    {
      [DebuggerBrowsable( DebuggerBrowsableState.Never)]
      internal readonly PVal<MemberToken> item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Token))]
      [DebuggerNonUserCode]
      internal Hole( PVal<MemberToken> item) : base(Token.Tags.Hole) { this.item = item; }

      [CompilationMapping( SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public PVal<MemberToken> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item;
        }
      }
    }

    /// <summary>
    /// For case with three independent fields, each wrapped in PVal.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(Token.ForDebugTypeProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class For : Token
    {
      [DebuggerBrowsable( DebuggerBrowsableState.Never)]
      internal readonly PVal<string> _ident;

      [DebuggerBrowsable( DebuggerBrowsableState.Never)]
      internal readonly PVal<MemberToken> _exp;

      [DebuggerBrowsable( DebuggerBrowsableState.Never)]
      internal readonly PVal<FSharpOption< string>> _sep;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Token))]
      [DebuggerNonUserCode]
      internal For( PVal<string> _ident, PVal<MemberToken> _exp, PVal<FSharpOption< string>> _sep) : base(Token.Tags.For) { this._ident = _ident;this._exp = _exp;this._sep = _sep; }

      [CompilationMapping( SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public PVal<string> ident
      {
        [DebuggerNonUserCode]
        get
        {
          return this._ident;
        }
      }

      [CompilationMapping( SourceConstructFlags.Field, 2, 1)]
      [DebuggerNonUserCode]
      public PVal<MemberToken> exp
      {
        [DebuggerNonUserCode]
        get
        {
          return this._exp;
        }
      }

      [CompilationMapping( SourceConstructFlags.Field, 2, 2)]
      [DebuggerNonUserCode]
      public PVal<FSharpOption< string>> sep
      {
        [DebuggerNonUserCode]
        get
        {
          return this._sep;
        }
      }
    }

    /// <summary>
    /// If case holding one PVal of MemberToken, the same shape as Hole but with its own tag, so an
    /// If never equals a Hole with the same payload.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(Token.IfDebugTypeProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class If : Token
    {
      [DebuggerBrowsable( DebuggerBrowsableState.Never)]
      internal readonly PVal<MemberToken> item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Token))]
      [DebuggerNonUserCode]
      internal If( PVal<MemberToken> item) : base(Token.Tags.If) { this.item = item; }

      [CompilationMapping( SourceConstructFlags.Field, 3, 0)]
      [DebuggerNonUserCode]
      public PVal<MemberToken> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Debugger view for Text, named by the DebuggerTypeProxy attribute; it reads the internal item
    /// field and shows it as Item.
    /// </summary>
    internal class TextDebugTypeProxy
    {
      [DebuggerBrowsable( DebuggerBrowsableState.Never)]
      internal global::Trulla.Core.Parsing.Token.Text _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Token))]
      [DebuggerNonUserCode]
      public TextDebugTypeProxy(Token.Text obj)
      {
        this._obj = obj;
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      public string Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj.item;
        }
      }
    }

    /// <summary>
    /// Debugger view for Hole, exposing its hidden item field.
    /// </summary>
    internal class HoleDebugTypeProxy
    {
      [DebuggerBrowsable( DebuggerBrowsableState.Never)]
      internal global::Trulla.Core.Parsing.Token.Hole _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Token))]
      [DebuggerNonUserCode]
      public HoleDebugTypeProxy(Token.Hole obj)
      {
        this._obj = obj;
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public PVal<MemberToken> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj.item;
        }
      }
    }

    /// <summary>
    /// Debugger view for For, exposing all three hidden fields under the same names as the public
    /// properties.
    /// </summary>
    internal class ForDebugTypeProxy
    {
      [DebuggerBrowsable( DebuggerBrowsableState.Never)]
      internal global::Trulla.Core.Parsing.Token.For _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Token))]
      [DebuggerNonUserCode]
      public ForDebugTypeProxy(Token.For obj)
      {
        this._obj = obj;
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      public PVal<string> ident
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj._ident;
        }
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
      public PVal<MemberToken> exp
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj._exp;
        }
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
      public PVal<FSharpOption<string>> sep
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj._sep;
        }
      }
    }

    /// <summary>
    /// Debugger view for If, exposing its hidden item field.
    /// </summary>
    internal class IfDebugTypeProxy
    {
      [DebuggerBrowsable( DebuggerBrowsableState.Never)]
      internal global::Trulla.Core.Parsing.Token.If _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Token))]
      [DebuggerNonUserCode]
      public IfDebugTypeProxy(Token.If obj)
      {
        this._obj = obj;
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
      public PVal<MemberToken> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj.item;
        }
      }
    }
  }
}
