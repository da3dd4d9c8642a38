/*
 * Defines Typ, a closed five-case tagged union in the F# style whose cases are Mono (a string),
 * Poly (a name plus another Typ), Field (a Trulla.Core.Field), Record (a TVar) and Var (a TVar).
 * Each case is a nested subclass that passes a fixed integer tag to the base constructor, and the
 * IsX properties, comparison and hashing all switch on that tag rather than on runtime type
 * checks. Values are made only through the static NewX factories, because every case constructor
 * is internal. Ordering compares tags first and then hands same-case pairs to
 * TypComparison.CompareCases. Hashing folds the tag and each payload into one integer with a
 * shift-and-add mix.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Trulla.Core
{
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class Typ : IEquatable<Typ>, IStructuralEquatable, IComparable<Typ>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Only the nested case classes call this, each with its own tag from 0 to 4;
        /// DynamicDependency keeps the listed members of Typ from being removed when the assembly
        /// is trimmed.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Trulla.Core.Typ))]
        [DebuggerNonUserCode]
        internal Typ(int _tag) => this._tag = _tag;

        /// <summary>
        /// The case discriminator, fixed at construction; it matches the index in each case's
        /// UnionCase mapping and is the only thing that tells Record and Var apart, since both
        /// carry a TVar.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Tag 0; the string is stored as given, so null is kept and later hashes as 0.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static Typ NewMono(string item) => new Mono(item);

        /// <summary>
        /// Each IsX property is a plain tag comparison, so it stays correct only while the tag
        /// numbers agree with the case constructors below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsMono => Tag == 0;

        /// <summary>
        /// Tag 1; the type parameter is itself a Typ, so Poly values nest, and hashing and
        /// comparison recurse into that inner value.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static Typ NewPoly(string _name, global::Trulla.Core.Typ _typParam) => new Poly(_name, _typParam);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsPoly => Tag == 1;

        /// <summary>
        /// Tag 2; the Field in the parameter is the Trulla.Core.Field type, not the nested case
        /// class of the same name.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static Typ NewField(global::Trulla.Core.Field item) => new Field(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsField => Tag == 2;

        /// <summary>
        /// Tag 3; Record and Var hold the same payload type, so swapping their tags would silently
        /// swap their meaning.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static Typ NewRecord(TVar item) => new Record(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsRecord => Tag == 3;

        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static Typ NewVar(TVar item) => new Var(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsVar => Tag == 4;

        /// <summary>
        /// Public read of the discriminator, used by the IsX properties and the hash switch.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag => _tag;

        /// <summary>
        /// Case for tag 0; the debugger shows it through MonoDebugView and DebuggerDisplay.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(global::Trulla.Core.Typ.MonoDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Mono : Typ
        {
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Trulla.Core.Typ))]
            [DebuggerNonUserCode]
            internal Mono(string item)
                : base(0)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public string Item => item;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;
        }

        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(global::Trulla.Core.Typ.PolyDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Poly : Typ
        {
            /// <summary>
            /// Sets tag 1 and stores both parts unchanged; no null check is made on either
            /// argument.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Trulla.Core.Typ))]
            [DebuggerNonUserCode]
            internal Poly(string _name, global::Trulla.Core.Typ _typParam)
                : base(1)
            {
                this._name = _name;
                this._typParam = _typParam;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public string name => _name;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string _name;

            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            [DebuggerNonUserCode]
            public global::Trulla.Core.Typ typParam => _typParam;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly global::Trulla.Core.Typ _typParam;
        }

        /// <summary>
        /// Inside Typ this nested class hides the type Trulla.Core.Field, which is why the payload
        /// type is written with the global:: prefix everywhere in this class.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(global::Trulla.Core.Typ.FieldDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Field : Typ
        {
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Trulla.Core.Typ))]
            [DebuggerNonUserCode]
            internal Field(global::Trulla.Core.Field item)
                : base(2)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public global::Trulla.Core.Field Item => item;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly global::Trulla.Core.Field item;
        }

        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(global::Trulla.Core.Typ.RecordDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Record : Typ
        {
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Trulla.Core.Typ))]
            [DebuggerNonUserCode]
            internal Record(TVar item)
                : base(3)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public TVar Item => item;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly TVar item;
        }

        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(global::Trulla.Core.Typ.VarDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Var : Typ
        {
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Trulla.Core.Typ))]
            [DebuggerNonUserCode]
            internal Var(TVar item)
                : base(4)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            [DebuggerNonUserCode]
            public TVar Item => item;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly TVar item;
        }

        /// <summary>
        /// The debug-view classes are DebuggerTypeProxy targets: the debugger shows their public
        /// properties in place of the case object, and they read the internal fields directly.
        /// </summary>
        [SpecialName]
        internal class MonoDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal global::Trulla.Core.Typ.Mono _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Trulla.Core.Typ))]
            [DebuggerNonUserCode]
            public MonoDebugView(global::Trulla.Core.Typ.Mono obj) => _obj = obj;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public string Item => _obj.item;
        }

        [SpecialName]
        internal class PolyDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal global::Trulla.Core.Typ.Poly _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Trulla.Core.Typ))]
            [DebuggerNonUserCode]
            public PolyDebugView(global::Trulla.Core.Typ.Poly obj) => _obj = obj;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public string name => _obj._name;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            public global::Trulla.Core.Typ typParam => _obj._typParam;
        }

        [SpecialName]
        internal class FieldDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal global::Trulla.Core.Typ.Field _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Trulla.Core.Typ))]
            [DebuggerNonUserCode]
            public FieldDebugView(global::Trulla.Core.Typ.Field obj) => _obj = obj;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public global::Trulla.Core.Field Item => _obj.item;
        }

        [SpecialName]
        internal class RecordDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal global::Trulla.Core.Typ.Record _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Trulla.Core.Typ))]
            [DebuggerNonUserCode]
            public RecordDebugView(global::Trulla.Core.Typ.Record obj) => _obj = obj;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public TVar Item => _obj.item;
        }

        [SpecialName]
        internal class VarDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal global::Trulla.Core.Typ.Var _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Trulla.Core.Typ))]
            [DebuggerNonUserCode]
            public VarDebugView(global::Trulla.Core.Typ.Var obj) => _obj = obj;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public TVar Item => _obj.item;
        }

        /// <summary>
        /// Used by every DebuggerDisplay attribute here; the nq specifier drops the quotes around
        /// the formatted text.
        /// </summary>
        [DebuggerNonUserCode]
        [SpecialName]
        internal object __DebugDisplay() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Typ, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        /// <summary>
        /// Formats the whole value, nested payloads included, with the %+A structured printer from
        /// FSharp.Core.
        /// </summary>
        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Typ, string>, Unit, string, string, Typ>("%+A")).Invoke(this);

        /// <summary>
        /// Cases are ordered by tag (Mono &lt; Poly &lt; Field &lt; Record &lt; Var), and only
        /// values of the same case reach a payload comparison.
        /// </summary>
        public int CompareTo(Typ obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // The generic comparer is passed on so that nested payloads, such as the inner
                    // Typ of a Poly, are compared by the same rules.
                    IComparer comparer = LanguagePrimitives.GenericComparer;
                    int num = _tag;
                    int tag = obj._tag;
                    if (num == tag)
                    {
                        return TypComparison.CompareCases(this, obj, comparer);
                    }

                    // For different cases the tag difference is the result; for example, Mono (0)
                    // against Var (4) gives 0 - 4 = -4.
                    return num - tag;
                }

                // A non-null value sorts after null.
                return 1;
            }

            if (obj != null)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// A null object casts to a null Typ and yields 1; an object of any other type makes the
        /// cast throw InvalidCastException.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((Typ)obj);

        /// <summary>
        /// Each case starts num at its own tag, then mixes in each payload hash as num = constant +
        /// (h + (num &lt;&lt; 6) + (num &gt;&gt; 2)).
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                switch (Tag)
                {
                    case 0:
                        {
                            global::Trulla.Core.Typ.Mono mono = (global::Trulla.Core.Typ.Mono)this;
                            num = 0;
                            // Worked case: num is 0, so both shifts give 0 and the result is just
                            // the constant plus the string's hash, or the constant itself when the
                            // string is null.
                            int num2 = -1640531527;
                            string item = mono.item;
                            int num3;
                            // The string is hashed with its own GetHashCode, not with comp, while
                            // TVar, Field and nested Typ payloads are hashed through comp.
                            num3 = ((item != null) ? item.GetHashCode() : 0);
                            num = num2 + (num3 + (num << 6) + (num >> 2));
                            break;
                        }
                    case 1:
                        {
                            global::Trulla.Core.Typ.Poly poly = (global::Trulla.Core.Typ.Poly)this;
                            num = 1;
                            // The inner type is mixed in before the name, so each step feeds the
                            // previous num; with num = 1, (1 << 6) = 64 and (1 >> 2) = 0, so this
                            // step is constant + (innerHash + 64).
                            num = -1640531527 + (poly._typParam.GetHashCode(comp) + (num << 6) + (num >> 2));
                            int num4 = -1640531527;
                            string name = poly._name;
                            int num5;
                            num5 = ((name != null) ? name.GetHashCode() : 0);
                            // The name is mixed into the running value; a null name contributes 0
                            // but still changes num through the shifts.
                            num = num4 + (num5 + (num << 6) + (num >> 2));
                            break;
                        }
                    case 2:
                    {
                        global::Trulla.Core.Typ.Field field = (global::Trulla.Core.Typ.Field)this;
                        num = 2;
                        // With num = 2 the shifts give 128 and 0, so the result is constant +
                        // (payloadHash + 128).
                        num = -1640531527 + (field.item.GetHashCode(comp) + (num << 6) + (num >> 2));
                        break;
                    }
                    case 3:
                    {
                        global::Trulla.Core.Typ.Record record = (global::Trulla.Core.Typ.Record)this;
                        num = 3;
                        // Same pattern as Field with num = 3, giving constant + (payloadHash +
                        // 192); a Record and a Var with equal payloads therefore hash differently.
                        num = -1640531527 + (record.item.GetHashCode(comp) + (num << 6) + (num >> 2));
                        break;
                    }
                    case 4:
                    {
                        global::Trulla.Core.Typ.Var var = (global::Trulla.Core.Typ.Var)this;
                        num = 4;
                        // With num = 4, (4 << 6) = 256 and (4 >> 2) = 1, so the result is constant
                        // + (payloadHash + 257).
                        num = -1640531527 + (var.item.GetHashCode(comp) + (num << 6) + (num >> 2));
                        break;
                    }
                }

                return num;
            }

            // Zero is used as the hash of a null value.
            return 0;
        }

        /// <summary>
        /// Routes through the comparer-taking overload with FSharp.Core's generic equality
        /// comparer, so plain hashing matches the structural hash.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Anything that is not a Typ, null included, is unequal; Typ arguments go to the strongly
        /// typed Equals overload.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            Typ other = obj as Typ;
            if (other != null)
            {
                return Equals(other);
            }

            return false;
        }
    }
}
