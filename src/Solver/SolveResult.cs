/*
 * Holds the three outputs of a solve as an F# record type with structural equality, ordering and
 * hashing: a map from TVar to Typ, a list of TExp and a list of RecordDef. The constructor stores
 * the values, and the getters return them unchanged. Comparison and equality walk the fields in
 * the order solution, tree, records and stop at the first difference. Hashing folds the fields in
 * the reverse order. Overloads that take a comparer pass it down to every field, and the other
 * overloads use F#'s generic comparison or equality.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Trulla.Core.Solver;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class SolveResult : IEquatable<SolveResult>, IStructuralEquatable, IComparable<SolveResult>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Backing store for solution; it is internal, so CompareTo and Equals read it directly on the
    /// other instance.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpMap<TVar, Typ> solutionValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpList<TExp> treeValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpList<RecordDef> recordsValue;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpMap<TVar, Typ> solution
    {
        [DebuggerNonUserCode]
        get
        {
            return solutionValue;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpList<TExp> tree
    {
        [DebuggerNonUserCode]
        get
        {
            return treeValue;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpList<RecordDef> records
    {
        [DebuggerNonUserCode]
        get
        {
            return recordsValue;
        }
    }

    /// <summary>
    /// Stores the arguments as given, with no null or consistency checks; DynamicDependency keeps
    /// this type's fields and properties from being trimmed away.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SolveResult))]
    public SolveResult(FSharpMap<TVar, Typ> solution, FSharpList<TExp> tree, FSharpList<RecordDef> records)
    {
        solutionValue = solution;
        treeValue = tree;
        recordsValue = records;
    }

    public override string ToString()
    {
        // F#'s %+A format prints the record structurally, field by field.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SolveResult, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<SolveResult, string>, Microsoft.FSharp.Core.Unit, string, string, SolveResult>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders lexicographically: solution decides first, tree only when solutions tie, and records
    /// only when both earlier fields tie. If solutions compare as 0 and trees as -1, the result is
    /// -1 and records are never compared. A null argument sorts after this instance.
    /// </summary>
    public int CompareTo(SolveResult obj)
    {
        if (this == null)
        {
            return obj == null ? 0 : -1;
        }

        if (obj == null)
        {
            return 1;
        }

        int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<TVar, Typ>>(LanguagePrimitives.GenericComparer, solutionValue, obj.solutionValue);
        if (num < 0)
        {
            return num;
        }

        if (num > 0)
        {
            return num;
        }

        num = treeValue.CompareTo(obj.treeValue, LanguagePrimitives.GenericComparer);
        if (num < 0)
        {
            return num;
        }

        if (num > 0)
        {
            return num;
        }

        return recordsValue.CompareTo(obj.recordsValue, LanguagePrimitives.GenericComparer);
    }

    public int CompareTo(object obj)
    {
        // The cast throws InvalidCastException when obj is not a SolveResult; a null obj casts to
        // null and yields 1.
        return CompareTo((SolveResult)obj);
    }

    /// <summary>
    /// Uses the same lexicographic order as CompareTo(SolveResult), but each field comparison uses
    /// comp, so the caller's comparer reaches nested values.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        SolveResult obj2 = (SolveResult)obj;
        if (this == null)
        {
            return obj2 == null ? 0 : -1;
        }

        if (obj2 == null)
        {
            return 1;
        }

        int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, solutionValue, obj2.solutionValue);
        if (num < 0)
        {
            return num;
        }

        if (num > 0)
        {
            return num;
        }

        num = treeValue.CompareTo(obj2.treeValue, comp);
        if (num < 0)
        {
            return num;
        }

        if (num > 0)
        {
            return num;
        }

        return recordsValue.CompareTo(obj2.recordsValue, comp);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        if (this == null)
        {
            return 0;
        }

        int num = 0;
        // Mixes records first, then tree, then solution into a running value. Each step adds the
        // field hash and the shifted current value (num << 6 plus num >> 2) to a fixed constant,
        // so swapping two field values changes the result.
        num = -1640531527 + (recordsValue.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (treeValue.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, solutionValue) + ((num << 6) + (num >> 2)));
    }

    public sealed override int GetHashCode()
    {
        // Passing F#'s generic equality comparer keeps this hash in line with structural Equals.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (this == null)
        {
            return obj == null;
        }

        // Any object that is not a SolveResult, including null, is unequal; a match then compares
        // solution, tree and records with comp.
        if (!(obj is SolveResult solveResult))
        {
            return false;
        }

        if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, solutionValue, solveResult.solutionValue))
        {
            return false;
        }

        if (!treeValue.Equals(solveResult.treeValue, comp))
        {
            return false;
        }

        return recordsValue.Equals(solveResult.recordsValue, comp);
    }

    public bool Equals(SolveResult obj)
    {
        if (this == null)
        {
            return obj == null;
        }

        if (obj == null)
        {
            return false;
        }

        // Without a caller-supplied comparer, each field uses F#'s generic equality, checked in
        // order and stopping at the first mismatch.
        if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(solutionValue, obj.solutionValue))
        {
            return false;
        }

        if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(treeValue, obj.treeValue))
        {
            return false;
        }

        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(recordsValue, obj.recordsValue);
    }

    public sealed override bool Equals(object obj)
    {
        // Delegates to the typed Equals, so null and objects of other types compare unequal.
        if (obj is SolveResult solveResult)
        {
            return Equals(solveResult);
        }

        return false;
    }
}
