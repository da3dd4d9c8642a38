/*
 * Models one type term of an inference step as a closed union of five cases: a named type (Mono),
 * a named type with one type parameter (Poly), a wrapped Inference.Field (Field), and a record or
 * variable keyed by an Ast.TVar (Record and Var). The static New* factories are the public way to
 * build values, and each case passes a fixed integer tag to the base constructor. Tag tests,
 * ordering, hashing and equality all branch on that tag first and look at payloads only when the
 * tags match. ToString and the debugger display print through F# structured formatting.
 */
namespace Trulla.Core.Inference {
  using Microsoft.FSharp.Core;
  using System.Collections;
  
  
  [global::System.Serializable()]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  public abstract partial class Typ : global::System.IEquatable<global::Trulla.Core.Inference.Typ>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::Trulla.Core.Inference.Typ>, global::System.IComparable, global::System.Collections.IStructuralComparable
  {
      /// <summary>
      /// DynamicDependency keeps the fields, properties and nested case types of Typ from being
      /// trimmed, so reflection-driven printing and comparison still find them after trimming.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Trulla.Core.Inference.Typ))]
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal Typ(int _tag) : base() {
          // The tag is the only thing that tells the cases apart in the base class: 0 Mono, 1
          // Poly, 2 Field, 3 Record, 4 Var. Every Is* test, CompareTo and GetHashCode read it, so
          // a new case needs a new, distinct value.
          this._tag = _tag;
      }
      /// <summary>
      /// Readonly and set once by the constructor, so a value's case can never change after it is
      /// built.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      
      /// <summary>
      /// Builds the Mono case, tag 0. The string is stored as given, and a null name is accepted
      /// here; hashing later treats it as 0.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      public static global::Trulla.Core.Inference.Typ NewMono(string item) {
          return new Mono(item);
      }
      [global::System.Diagnostics.DebuggerNonUserCode()]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsMono {
      [global::System.Diagnostics.DebuggerNonUserCode()]
          get {
              // A plain tag comparison, with no type check. It is true exactly when the value was
              // built through the Mono constructor.
              return this.Tag == 0;
          }
      }
      
      /// <summary>
      /// Builds the Poly case, tag 1, pairing a name with a single nested Typ. That nesting is what
      /// makes Poly values recursive, for example a Poly whose typParam is itself a Poly.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
      public static global::Trulla.Core.Inference.Typ NewPoly(string _name, global::Trulla.Core.Inference.Typ _typParam) {
          return new Poly(_name, _typParam);
      }
      [global::System.Diagnostics.DebuggerNonUserCode()]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsPoly {
      [global::System.Diagnostics.DebuggerNonUserCode()]
          get {
              return this.Tag == 1;
          }
      }
      
      /// <summary>
      /// Builds the Field case, tag 2. The argument is Trulla.Core.Inference.Field, not the nested
      /// Typ.Field class of the same name, which is why the full global name is spelled out.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
      public static global::Trulla.Core.Inference.Typ NewField(global::Trulla.Core.Inference.Field item) {
          return new Field(item);
      }
      [global::System.Diagnostics.DebuggerNonUserCode()]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsField {
      [global::System.Diagnostics.DebuggerNonUserCode()]
          get {
              return this.Tag == 2;
          }
      }
      
      /// <summary>
      /// Builds the Record case, tag 3, keyed by an Ast.TVar. Var, tag 4, takes the same payload
      /// type, so the two cases differ only by tag.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
      public static global::Trulla.Core.Inference.Typ NewRecord(global::Trulla.Core.Ast.TVar item) {
          return new Record(item);
      }
      [global::System.Diagnostics.DebuggerNonUserCode()]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsRecord {
      [global::System.Diagnostics.DebuggerNonUserCode()]
          get {
              return this.Tag == 3;
          }
      }
      
      /// <summary>
      /// Builds the Var case, tag 4. Because Record also holds a TVar, code that tells the two
      /// apart must test IsRecord or IsVar, or Tag, and not the payload type.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
      public static global::Trulla.Core.Inference.Typ NewVar(global::Trulla.Core.Ast.TVar item) {
          return new Var(item);
      }
      [global::System.Diagnostics.DebuggerNonUserCode()]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsVar {
      [global::System.Diagnostics.DebuggerNonUserCode()]
          get {
              return this.Tag == 4;
          }
      }
      
      /// <summary>
      /// Public view of _tag. Callers can switch on it directly instead of chaining the Is*
      /// properties.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int Tag {
      [global::System.Diagnostics.DebuggerNonUserCode()]
          get {
              return this._tag;
          }
      }
      
      /// <summary>
      /// The debugger uses this through the DebuggerDisplay attributes. It prints with the "%+0.8A"
      /// format, while ToString uses "%+A", so the debugger text and ToString can differ.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      [global::System.Runtime.CompilerServices.SpecialName()]
      internal object __DebugDisplay() {
          return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Trulla.Core.Inference.Typ, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Trulla.Core.Inference.Typ, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
      }
      /// <summary>
      /// Renders the value with F# structured printing ("%+A"), so nested Poly parameters print
      /// recursively.
      /// </summary>
      public override string ToString() {
          return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Trulla.Core.Inference.Typ, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Trulla.Core.Inference.Typ, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Trulla.Core.Inference.Typ>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Orders values first by case and then by payload. For example, Mono (tag 0) against Var
      /// (tag 4) returns 0 - 4 = -4, so every Mono sorts before every Var whatever its contents.
      /// </summary>
      public int CompareTo(global::Trulla.Core.Inference.Typ obj) {
          if (this != null) {
              if (obj != null) {
                  int tag1 = this._tag;
                  int tag2 = obj._tag;
                  // Only values of the same case go on to payload comparison, done by e.gb.lg with
                  // both values and a null third argument.
                  if (tag1 == tag2) {
                      return e.gb.lg(this, obj, null);
                  }
                  else {
                      // With tags limited to 0..4, the difference always lies in -4..4, so the
                      // subtraction cannot overflow. Its sign alone carries the order.
                      return tag1 - tag2;
                  }
              }
              else {
                  // A null argument sorts before any value, so a non-null instance compares
                  // greater.
                  return 1;
              }
          }
          else {
              // This branch mirrors the null ordering from the other side. Null against a value
              // gives -1, and null against null gives 0.
              if (obj != null) {
                  return -1;
              }
              else {
                  return 0;
              }
          }
      }
      /// <summary>
      /// Casts and then uses the typed overload. A null argument becomes a null Typ and yields 1;
      /// an object of any other type makes the cast throw InvalidCastException instead of returning
      /// a result.
      /// </summary>
      public int CompareTo(object obj) {
          return this.CompareTo((global::Trulla.Core.Inference.Typ)obj);
      }
      /// <summary>
      /// Each case seeds the hash with its own tag and then mixes in each payload using h =
      /// -1640531527 + payloadHash + ((h &lt;&lt; 6) + (h &gt;&gt; 2)). Because the seed differs,
      /// equal payloads in different cases still get different hashes.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
          if (this != null) {
              int hash = 0;
              switch (this.Tag) {
                  case 0: {
                      global::Trulla.Core.Inference.Typ.Mono tupleValue = (global::Trulla.Core.Inference.Typ.Mono)this;
                      // With a seed of 0, the shift term is (0 << 6) + (0 >> 2) = 0, so a Mono
                      // hash is just -1640531527 plus the string's hash. A null name adds 0 and
                      // gives -1640531527.
                      hash = 0;
                      hash = -1640531527 + (((tupleValue.item == null) ? 0 : tupleValue.item.GetHashCode())) + ((hash << 6) + (hash >> 2));
                      return hash;
                  }
                  case 1: {
                      global::Trulla.Core.Inference.Typ.Poly tupleValue = (global::Trulla.Core.Inference.Typ.Poly)this;
                      // With seed 1, the shift term is 64 + 0 = 64. The nested typParam is hashed
                      // first, recursively with the same comparer, and the name is mixed in
                      // second. Swapping the two steps would change every Poly hash.
                      hash = 1;
                      hash = -1640531527 + (tupleValue._typParam.GetHashCode(comp)) + ((hash << 6) + (hash >> 2));
                      // The string hash uses the string's own GetHashCode, not comp, and a null
                      // name counts as 0.
                      hash = -1640531527 + (((tupleValue._name == null) ? 0 : tupleValue._name.GetHashCode())) + ((hash << 6) + (hash >> 2));
                      return hash;
                  }
                  case 2: {
                      global::Trulla.Core.Inference.Typ.Field tupleValue = (global::Trulla.Core.Inference.Typ.Field)this;
                      // With seed 2, the shift term is (2 << 6) + (2 >> 2) = 128. The
                      // Inference.Field payload is hashed through its own GetHashCode(comp).
                      hash = 2;
                      hash = -1640531527 + (tupleValue.item.GetHashCode(comp)) + ((hash << 6) + (hash >> 2));
                      return hash;
                  }
                  case 3: {
                      global::Trulla.Core.Inference.Typ.Record tupleValue = (global::Trulla.Core.Inference.Typ.Record)this;
                      // With seed 3, the shift term is 192 + 0 = 192. For Var, seed 4 gives 256 +
                      // 1 = 257, so a Record and a Var holding the same TVar hash differently.
                      hash = 3;
                      hash = -1640531527 + (tupleValue.item.GetHashCode(comp)) + ((hash << 6) + (hash >> 2));
                      return hash;
                  }
                  // The default branch handles tag 4, Var. Any other tag reaching it would fail
                  // the cast to Var and throw.
                  default: {
                      global::Trulla.Core.Inference.Typ.Var tupleValue = (global::Trulla.Core.Inference.Typ.Var)this;
                      hash = 4;
                      hash = -1640531527 + (tupleValue.item.GetHashCode(comp)) + ((hash << 6) + (hash >> 2));
                      return hash;
                  }
              }
          }
          else {
              return 0;
          }
      }
      /// <summary>
      /// Hashes with F# generic equality semantics, so nested Typ and Field payloads are hashed
      /// structurally rather than by reference.
      /// </summary>
      public sealed override int GetHashCode() {
          return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Anything that is not a Typ, including null, is unequal. A Typ argument goes on to the
      /// typed Equals(Typ) overload, which defines structural equality.
      /// </summary>
      public sealed override bool Equals(object obj) {
          Typ that = obj as Typ;
          if (that != null) {
              return this.Equals(that);
          }
          else {
              return false;
          }
      }
      
      /// <summary>
      /// Case class for tag 0. Its constructor is internal, so outside code creates it only through
      /// NewMono.
      /// </summary>
      [global::System.Serializable()]
      [global::System.Runtime.CompilerServices.SpecialName()]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Trulla.Core.Inference.Typ.MonoDebugTypeProxy))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Mono : global::Trulla.Core.Inference.Typ {
          /// <summary>
          /// The type name carried by this case. It is readonly and may be null, since nothing
          /// checks it.
          /// </summary>
          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string item;
          [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Trulla.Core.Inference.Typ))]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          internal Mono(string item) : base(0) {
              this.item = item;
          }
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          public string Item {
          [global::System.Diagnostics.DebuggerNonUserCode()]
              get {
                  return this.item;
              }
          }
      }
      
      /// <summary>
      /// Case class for tag 1. Its two payloads are exposed as name and typParam, following the
      /// field names of the union case, unlike the single-field cases that use Item.
      /// </summary>
      [global::System.Serializable()]
      [global::System.Runtime.CompilerServices.SpecialName()]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Trulla.Core.Inference.Typ.PolyDebugTypeProxy))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Poly : global::Trulla.Core.Inference.Typ {
          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string _name;
          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly global::Trulla.Core.Inference.Typ _typParam;
          [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Trulla.Core.Inference.Typ))]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          internal Poly(string _name, global::Trulla.Core.Inference.Typ _typParam) : base(1) {
              this._name = _name;
              this._typParam = _typParam;
          }
          /// <summary>
          /// The field index (1, 0) marks this as the first payload of case 1; typParam below is
          /// (1, 1). Printing and reflection rely on these indices.
          /// </summary>
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          public string name {
          [global::System.Diagnostics.DebuggerNonUserCode()]
              get {
                  return this._name;
              }
          }
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 1)]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          public global::Trulla.Core.Inference.Typ typParam {
          [global::System.Diagnostics.DebuggerNonUserCode()]
              get {
                  return this._typParam;
              }
          }
      }
      
      /// <summary>
      /// Case class for tag 2. Inside Typ the simple name Field refers to this nested class, which
      /// is why the payload type is written as the global Trulla.Core.Inference.Field.
      /// </summary>
      [global::System.Serializable()]
      [global::System.Runtime.CompilerServices.SpecialName()]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Trulla.Core.Inference.Typ.FieldDebugTypeProxy))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Field : global::Trulla.Core.Inference.Typ {
          /// <summary>
          /// The wrapped Inference.Field value. Hashing delegates to it with the caller's comparer.
          /// </summary>
          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly global::Trulla.Core.Inference.Field item;
          [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Trulla.Core.Inference.Typ))]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          internal Field(global::Trulla.Core.Inference.Field item) : base(2) {
              this.item = item;
          }
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          public global::Trulla.Core.Inference.Field Item {
          [global::System.Diagnostics.DebuggerNonUserCode()]
              get {
                  return this.item;
              }
          }
      }
      
      /// <summary>
      /// Case class for tag 3. Its payload type matches Var, so only the tag separates a record
      /// reference from a variable reference.
      /// </summary>
      [global::System.Serializable()]
      [global::System.Runtime.CompilerServices.SpecialName()]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Trulla.Core.Inference.Typ.RecordDebugTypeProxy))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Record : global::Trulla.Core.Inference.Typ {
          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly global::Trulla.Core.Ast.TVar item;
          [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Trulla.Core.Inference.Typ))]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          internal Record(global::Trulla.Core.Ast.TVar item) : base(3) {
              this.item = item;
          }
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          public global::Trulla.Core.Ast.TVar Item {
          [global::System.Diagnostics.DebuggerNonUserCode()]
              get {
                  return this.item;
              }
          }
      }
      
      /// <summary>
      /// Case class for tag 4, and the one the hash code's default branch expects.
      /// </summary>
      [global::System.Serializable()]
      [global::System.Runtime.CompilerServices.SpecialName()]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Trulla.Core.Inference.Typ.VarDebugTypeProxy))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Var : global::Trulla.Core.Inference.Typ {
          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly global::Trulla.Core.Ast.TVar item;
          [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Trulla.Core.Inference.Typ))]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          internal Var(global::Trulla.Core.Ast.TVar item) : base(4) {
              this.item = item;
          }
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          public global::Trulla.Core.Ast.TVar Item {
          [global::System.Diagnostics.DebuggerNonUserCode()]
              get {
                  return this.item;
              }
          }
      }
      
      /// <summary>
      /// The debugger shows this proxy in place of a Mono value. It exposes the name as Item and
      /// hides the tag and raw fields.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName()]
      internal class MonoDebugTypeProxy {
          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal global::Trulla.Core.Inference.Typ.Mono _obj;
          [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Trulla.Core.Inference.Typ))]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          public MonoDebugTypeProxy(global::Trulla.Core.Inference.Typ.Mono obj) {
              this._obj = obj;
          }
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          public string Item {
          [global::System.Diagnostics.DebuggerNonUserCode()]
              get {
                  // Reads the internal field directly, so showing a value in the debugger runs no
                  // printing logic.
                  return this._obj.item;
              }
          }
      }
      
      /// <summary>
      /// The debugger view for Poly. It exposes name and typParam, and typParam can be expanded
      /// further through its own proxy.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName()]
      internal class PolyDebugTypeProxy {
          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal global::Trulla.Core.Inference.Typ.Poly _obj;
          [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Trulla.Core.Inference.Typ))]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          public PolyDebugTypeProxy(global::Trulla.Core.Inference.Typ.Poly obj) {
              this._obj = obj;
          }
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          public string name {
          [global::System.Diagnostics.DebuggerNonUserCode()]
              get {
                  return this._obj._name;
              }
          }
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 1)]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          public global::Trulla.Core.Inference.Typ typParam {
          [global::System.Diagnostics.DebuggerNonUserCode()]
              get {
                  return this._obj._typParam;
              }
          }
      }
      
      /// <summary>
      /// The debugger view for the Field case. It shows the wrapped Inference.Field as Item.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName()]
      internal class FieldDebugTypeProxy {
          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal global::Trulla.Core.Inference.Typ.Field _obj;
          [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Trulla.Core.Inference.Typ))]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          public FieldDebugTypeProxy(global::Trulla.Core.Inference.Typ.Field obj) {
              this._obj = obj;
          }
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          public global::Trulla.Core.Inference.Field Item {
          [global::System.Diagnostics.DebuggerNonUserCode()]
              get {
                  return this._obj.item;
              }
          }
      }
      
      /// <summary>
      /// The debugger view for Record. It shows the TVar as Item, matching the Var proxy below.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName()]
      internal class RecordDebugTypeProxy {
          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal global::Trulla.Core.Inference.Typ.Record _obj;
          [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Trulla.Core.Inference.Typ))]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          public RecordDebugTypeProxy(global::Trulla.Core.Inference.Typ.Record obj) {
              this._obj = obj;
          }
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          public global::Trulla.Core.Ast.TVar Item {
          [global::System.Diagnostics.DebuggerNonUserCode()]
              get {
                  return this._obj.item;
              }
          }
      }
      
      /// <summary>
      /// The debugger view for Var. It mirrors the Record proxy, so in the debugger the case name
      /// is the only visible difference between the two.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName()]
      internal class VarDebugTypeProxy {
          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal global::Trulla.Core.Inference.Typ.Var _obj;
          [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Trulla.Core.Inference.Typ))]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          public VarDebugTypeProxy(global::Trulla.Core.Inference.Typ.Var obj) {
              this._obj = obj;
          }
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          public global::Trulla.Core.Ast.TVar Item {
          [global::System.Diagnostics.DebuggerNonUserCode()]
              get {
                  return this._obj.item;
              }
          }
      }
  }
}
