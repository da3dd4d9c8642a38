/*
 * An immutable name-and-type pair, marked as an F# record, with structural equality, ordering and
 * hashing. Ordering compares the name ordinally and consults the Typ value only when the names
 * tie. Equality matches names with string.Equals and then hands the decision to Typ. The hash
 * mixes the Typ hash first and the name hash second. ToString prints the record with F#'s "%+A"
 * structured formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using LanguagePrimitives = Microsoft.FSharp.Core.LanguagePrimitives;
using ExtraTopLevelOperators = Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Trulla.Core{
  [Serializable]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed class Field : IEquatable<Field>, IStructuralEquatable, IComparable<Field>, IComparable, IStructuralComparable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string nameField;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Typ typField;
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public string name
    {
      [DebuggerNonUserCode]
      get { return this.nameField; }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public Typ typ
    {
      [DebuggerNonUserCode]
      get { return this.typField; }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (Field))]
    public Field(string name, Typ typ)
    {
      this.nameField = name;
      this.typField = typ;
    }

    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Field, string>>((global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<Field, string>, Unit, string, string>) new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<Field, string>, Unit, string, string, Field>("%+A")).Invoke(this);

    public int CompareTo(Field obj)
    {
      if (this == null)
        return obj == null ? 0 : -1;
      if (obj != null)
      {
        IComparer genericComparer = (IComparer) LanguagePrimitives.GenericComparer;
        // Ordinal comparison goes by character code, not culture. For example, "B" sorts before
        // "a" because 66 < 97. Any nonzero result ends the comparison at once.
        int num = string.CompareOrdinal(this.nameField, obj.nameField);
        if (num < 0)
          return num;
        if (num > 0)
          return num;
        genericComparer = (IComparer) LanguagePrimitives.GenericComparer;
        Typ typ1 = this.typField;
        Typ typ2 = obj.typField;
        // Only names that tie reach this point, and the Typ ordering with the F# generic comparer
        // decides the result.
        return typ1.CompareTo((object) typ2, genericComparer);
      }
      // A non-null Field sorts after null.
      return 1;
    }

    /// <summary>
    /// The cast throws InvalidCastException for an object that is not a Field.
    /// </summary>
    public int CompareTo(object obj) => this.CompareTo((Field) obj);

    public int CompareTo(object obj, IComparer comp)
    {
      Field field = (Field) obj;
      if (this == null)
        return (Field) obj == null ? 0 : -1;
      if ((Field) obj != null)
      {
        // The name is always compared ordinally. The supplied comparer is used only for the Typ
        // part.
        int num = string.CompareOrdinal(this.nameField, field.nameField);
        if (num < 0)
          return num;
        if (num > 0)
          return num;
        Typ typ1 = this.typField;
        Typ typ2 = field.typField;
        return typ1.CompareTo((object) typ2, comp);
      }
      return 1;
    }

    public int GetHashCode(IEqualityComparer comp)
    {
      if (this == null)
        return 0;
      int hash = 0;
      // The seed is 0, so both shifted terms vanish on this first step. Hash then equals the
      // constant plus the Typ hash.
      hash = -1640531527 + this.typField.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
      int num = -1640531527;
      string nameValue = this.nameField;
      // A null name contributes 0.
      int hashCode = nameValue != null ? ((object) nameValue).GetHashCode() : 0;
      hash = num + (hashCode + ((hash << 6) + (hash >> 2)));
      return hash;
    }

    public override sealed int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (this == null)
        return obj == null;
      // An object that is not a Field, or a different name, gives false before typ is compared.
      if (!(obj is Field field) || !string.Equals(this.nameField, field.nameField))
        return false;
      Typ typ1 = this.typField;
      Typ typ2 = field.typField;
      return typ1.Equals((object) typ2, comp);
    }

    public bool Equals(Field obj)
    {
      if (this == null)
        return obj == null;
      if (obj == null || !string.Equals(this.nameField, obj.nameField))
        return false;
      Typ typ1 = this.typField;
      Typ typ2 = obj.typField;
      return typ1.Equals(typ2);
    }

    /// <summary>
    /// A non-Field argument returns false here rather than throwing, which differs from
    /// CompareTo(object).
    /// </summary>
    public override sealed bool Equals(object obj) => obj is Field && this.Equals((Field) obj);
  }
}
