/*
 * Models a three-case outcome: Unsolved and Solved each carry a pair of a TVar and a Typ, while
 * Conflicting carries a TrullaError. Outside this assembly, values are built only through the
 * static New* factories, because every constructor is internal, and cases are told apart by the
 * Is* properties or the numeric Tag. Equality, hashing and ordering all check Tag first and then
 * the payload, so two values match only when they share a case and have equal contents. Debugger
 * displays and ToString text come from FSharp.Core's structured %A printing.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Unit = Microsoft.FSharp.Core.Unit;
namespace Trulla.Core
{
    /// <summary>
    /// Abstract base of the three nested case classes. Tag maps Unsolved to 0, Solved to 1 and
    /// Conflicting to 2, and every comparison and hash below depends on that mapping.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class Problem : IEquatable<Problem>, IStructuralEquatable, IComparable<Problem>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case with Tag 0; it stores its TVar/Typ pair unchanged and exposes it through Item.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(Problem.UnsolvedDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Unsolved : Problem
        {
            /// <summary>
            /// The field is hidden from the debugger so the pair shows once, through Item or the
            /// debug view. It is internal so the comparison members on Problem can read it
            /// directly.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<TVar, Typ> item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Problem))]
            [DebuggerNonUserCode]
            internal Unsolved(Tuple<TVar, Typ> item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public Tuple<TVar, Typ> Item => this.item;
        }

        /// <summary>
        /// Case with Tag 1; it has the same shape as Unsolved but is a distinct case, so an
        /// Unsolved and a Solved holding equal pairs never compare equal.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(Problem.SolvedDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Solved : Problem
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<TVar, Typ> item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Problem))]
            [DebuggerNonUserCode]
            internal Solved(Tuple<TVar, Typ> item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public Tuple<TVar, Typ> Item => this.item;
        }

        /// <summary>
        /// Case with Tag 2; its payload is a TrullaError rather than a pair, so its comparison and
        /// hashing go through TrullaError's own members.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(Problem.ConflictingDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Conflicting : Problem
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly TrullaError item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Problem))]
            [DebuggerNonUserCode]
            internal Conflicting(TrullaError item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public TrullaError Item => this.item;
        }

        /// <summary>
        /// Debugger proxy named by Unsolved's DebuggerTypeProxy attribute; it shows only the
        /// wrapped pair as Item.
        /// </summary>
        [SpecialName]
        internal class UnsolvedDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Unsolved _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Problem))]
            [DebuggerNonUserCode]
            public UnsolvedDebugView(Unsolved obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public Tuple<TVar, Typ> Item => _obj.item;
        }

        /// <summary>
        /// Debugger proxy for Solved, shaped like UnsolvedDebugView.
        /// </summary>
        [SpecialName]
        internal class SolvedDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Solved _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Problem))]
            [DebuggerNonUserCode]
            public SolvedDebugView(Solved obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public Tuple<TVar, Typ> Item => _obj.item;
        }

        /// <summary>
        /// Debugger proxy for Conflicting; it exposes the wrapped TrullaError.
        /// </summary>
        [SpecialName]
        internal class ConflictingDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Conflicting _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Problem))]
            [DebuggerNonUserCode]
            public ConflictingDebugView(Conflicting obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public TrullaError Item => _obj.item;
        }

        /// <summary>
        /// The factories do no null checks. A null argument is stored as given, and comparison,
        /// equality or hashing then throw NullReferenceException when they read its members.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static Problem NewUnsolved(Tuple<TVar, Typ> item) => new Unsolved(item);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsUnsolved
        {
            [DebuggerNonUserCode]
            get => this is Unsolved;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static Problem NewSolved(Tuple<TVar, Typ> item) => new Solved(item);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSolved
        {
            [DebuggerNonUserCode]
            get => this is Solved;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static Problem NewConflicting(TrullaError item) => new Conflicting(item);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsConflicting
        {
            [DebuggerNonUserCode]
            get => this is Conflicting;
        }

        /// <summary>
        /// The internal constructor stops code outside the assembly from deriving new cases, so
        /// external callers only see the three nested classes.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Problem))]
        [DebuggerNonUserCode]
        internal Problem()
        {
        }

        /// <summary>
        /// Any instance that is neither Conflicting nor Solved gets Tag 0. The casts to Unsolved in
        /// the comparison members depend on this.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => this is Conflicting ? 2 : this is Solved ? 1 : 0;

        /// <summary>
        /// Called by the DebuggerDisplay attributes; it formats the value with FSharp.Core's
        /// printf-style %A formatting, using the flags in the format string.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Problem, string>>((PrintfFormat<FSharpFunc<Problem, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<Problem, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        /// <summary>
        /// Uses the same structured %A formatting as the debugger display, so nested TVar, Typ and
        /// TrullaError values print in F# form.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Problem, string>>((PrintfFormat<FSharpFunc<Problem, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<Problem, string>, Unit, string, string, Problem>("%+A")).Invoke(this);
        /// <summary>
        /// Orders a null first, then by Tag, then by payload. Pairs are compared lexicographically,
        /// Item1 first and Item2 only on a tie, with FSharp.Core's GenericComparer passed down. For
        /// example, Unsolved against Solved returns 0 - 1 = -1 before any payload is read.
        /// </summary>
        public int CompareTo(Problem obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int thisTag = this.Tag;
                    int objTag = obj.Tag;
                    if (thisTag == objTag)
                    {
                        IComparer comparer = LanguagePrimitives.GenericComparer;
                        // Equal tags make the cast of obj below safe: if this is Solved, obj is
                        // Solved too.
                        if (this is Solved solved)
                        {
                            Tuple<TVar, Typ> thisItem = solved.item;
                            Tuple<TVar, Typ> objItem = ((Solved)obj).item;
                            int result = thisItem.Item1.CompareTo((object)objItem.Item1, comparer);
                            if (result != 0)
                            {
                                return result;
                            }
                            return thisItem.Item2.CompareTo((object)objItem.Item2, comparer);
                        }
                        // Conflicting has a single payload, so one comparison decides the result.
                        if (this is Conflicting conflicting)
                        {
                            TrullaError thisError = conflicting.item;
                            TrullaError objError = ((Conflicting)obj).item;
                            return thisError.CompareTo((object)objError, comparer);
                        }
                        // Only Tag 0, that is Unsolved, reaches this point.
                        Tuple<TVar, Typ> unsolvedItem = ((Unsolved)this).item;
                        Tuple<TVar, Typ> otherUnsolvedItem = ((Unsolved)obj).item;
                        int unsolvedResult = unsolvedItem.Item1.CompareTo((object)otherUnsolvedItem.Item1, comparer);
                        if (unsolvedResult != 0)
                        {
                            return unsolvedResult;
                        }
                        return unsolvedItem.Item2.CompareTo((object)otherUnsolvedItem.Item2, comparer);
                    }
                    // A tag difference gives the case order Unsolved < Solved < Conflicting; for
                    // example, Conflicting against Unsolved returns 2 - 0 = 2.
                    return thisTag - objTag;
                }
                // A non-null value sorts after a null one.
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// The cast throws InvalidCastException for a non-Problem argument; a null argument passes
        /// through and yields 1.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((Problem)obj);
        /// <summary>
        /// Same ordering as CompareTo(Problem), but the caller's comparer is handed to the payloads
        /// instead of GenericComparer, so structural comparison of a containing collection reaches
        /// into the TVar and Typ values with that comparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // Unlike Equals(object, comp), this uses a hard cast, so a non-Problem argument throws
            // instead of returning a result.
            Problem other = (Problem)obj;
            if (this != null)
            {
                if (other != null)
                {
                    int thisTag = this.Tag;
                    int otherTag = other.Tag;
                    if (thisTag == otherTag)
                    {
                        if (this is Solved solved)
                        {
                            Tuple<TVar, Typ> thisItem = solved.item;
                            Tuple<TVar, Typ> otherItem = ((Solved)other).item;
                            int result = thisItem.Item1.CompareTo((object)otherItem.Item1, comp);
                            if (result != 0)
                            {
                                return result;
                            }
                            return thisItem.Item2.CompareTo((object)otherItem.Item2, comp);
                        }
                        if (this is Conflicting conflicting)
                        {
                            TrullaError thisError = conflicting.item;
                            TrullaError otherError = ((Conflicting)other).item;
                            return thisError.CompareTo((object)otherError, comp);
                        }
                        Tuple<TVar, Typ> unsolvedItem = ((Unsolved)this).item;
                        Tuple<TVar, Typ> otherUnsolvedItem = ((Unsolved)other).item;
                        int unsolvedResult = unsolvedItem.Item1.CompareTo((object)otherUnsolvedItem.Item1, comp);
                        if (unsolvedResult != 0)
                        {
                            return unsolvedResult;
                        }
                        return unsolvedItem.Item2.CompareTo((object)otherUnsolvedItem.Item2, comp);
                    }
                    return thisTag - otherTag;
                }
                return 1;
            }
            if (other != null)
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Structural equality with the caller's comparer. A non-Problem or null obj fails the 'as'
        /// test and yields false. For pairs, Item2 is checked only when the Item1 values are equal.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                Problem other = obj as Problem;
                if (other != null)
                {
                    // Different cases are never equal, even if their payloads would compare equal.
                    if (this.Tag == other.Tag)
                    {
                        if (this is Solved solved)
                        {
                            Tuple<TVar, Typ> thisItem = solved.item;
                            Tuple<TVar, Typ> otherItem = ((Solved)other).item;
                            if (thisItem.Item1.Equals((object)otherItem.Item1, comp))
                            {
                                return thisItem.Item2.Equals((object)otherItem.Item2, comp);
                            }
                            return false;
                        }
                        if (this is Conflicting conflicting)
                        {
                            TrullaError thisError = conflicting.item;
                            TrullaError otherError = ((Conflicting)other).item;
                            return thisError.Equals((object)otherError, comp);
                        }
                        Tuple<TVar, Typ> unsolvedItem = ((Unsolved)this).item;
                        Tuple<TVar, Typ> otherUnsolvedItem = ((Unsolved)other).item;
                        if (unsolvedItem.Item1.Equals((object)otherUnsolvedItem.Item1, comp))
                        {
                            return unsolvedItem.Item2.Equals((object)otherUnsolvedItem.Item2, comp);
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }
        /// <summary>
        /// Typed equality: the pair cases compare the whole tuple with FSharp.Core's generic
        /// equality, and Conflicting uses TrullaError.Equals.
        /// </summary>
        public bool Equals(Problem obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (this.Tag == obj.Tag)
                    {
                        if (this is Solved solved)
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<TVar, Typ>>(solved.item, ((Solved)obj).item);
                        }
                        if (this is Conflicting conflicting)
                        {
                            return conflicting.item.Equals(((Conflicting)obj).item);
                        }
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<TVar, Typ>>(((Unsolved)this).item, ((Unsolved)obj).item);
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// Seeds the hash with the case's Tag and mixes in the payload hashes from the caller's
        /// comparer. Values that are equal under that comparer share a case and equal payloads, so
        /// they get equal hashes. The arithmetic is unchecked by default and wraps on overflow.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int hash;
                if (this is Solved solved)
                {
                    hash = 1;
                    Tuple<TVar, Typ> solvedItem = solved.item;
                    int solvedVarHash = solvedItem.Item1.GetHashCode(comp);
                    // '+' binds tighter than '^', so this is (v * 33) ^ typHash plus the seed
                    // term. With seed 1 the term (1 << 6) + (1 >> 2) is 64.
                    hash = -1640531527 + (((solvedVarHash << 5) + solvedVarHash ^ solvedItem.Item2.GetHashCode(comp)) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                if (this is Conflicting conflicting)
                {
                    // With seed 2 the term (2 << 6) + (2 >> 2) is 128, so the result is
                    // -1640531527 + (errorHash + 128).
                    hash = 2;
                    hash = -1640531527 + (conflicting.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                // Unsolved seeds with 0, so its seed term is 0 and only the mixed pair hash is
                // added to the constant. Solved's term of 64 keeps equal pairs in the two cases
                // from hashing alike.
                hash = 0;
                Tuple<TVar, Typ> item = ((Unsolved)this).item;
                int varHash = item.Item1.GetHashCode(comp);
                hash = -1640531527 + (((varHash << 5) + varHash ^ item.Item2.GetHashCode(comp)) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            return 0;
        }
        /// <summary>
        /// Sealed, and built on GenericEqualityComparer so that it agrees with Equals(Problem),
        /// which also uses FSharp.Core generic equality.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// A non-Problem argument, including null, returns false; otherwise the call goes to the
        /// typed Equals.
        /// </summary>
        public sealed override bool Equals(object obj) =>
            obj switch
            {
                Problem problem => Equals(problem),
                _ => false,
            };
    }
}
