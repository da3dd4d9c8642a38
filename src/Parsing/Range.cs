/*
 * Builds one Range out of a list of ranges, and defines the F# function objects that merge hands
 * on: selectors that read a range's hq or hr position, and sorters that order positions by a long
 * key, ascending or descending. The start selector is paired with the ascending sorter and the end
 * selector with the descending one. A zero range is exposed alongside.
 */
namespace Trulla.Core.Parsing
{
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  using System;
  
  public static partial class Range
  {
    public static global::Trulla.Core.Range merge(FSharpList<global::Trulla.Core.Range> ranges)
    {
      // Both calls receive the same list; the new range's first position comes from the start
      // selector with the ascending sorter, and its second from the end selector with the
      // descending sorter.
      return new global::Trulla.Core.Range(
        mq<global::Trulla.Core.Position, global::Trulla.Core.Position>(ranges, Range.StartOfRange.Instance, Range.SortAscending.Instance),
        mq<global::Trulla.Core.Position, global::Trulla.Core.Position>(ranges, Range.EndOfRange.Instance, Range.SortDescending.Instance));
    }

    public static global::Trulla.Core.Range zero => e.he.ne;

    [Serializable]
    internal sealed class IndexOfPosition : FSharpFunc<global::Trulla.Core.Position, long>
    {
      /// <summary>
      /// Holds no state, so one shared instance serves every call.
      /// </summary>
      internal static readonly Range.IndexOfPosition Instance = new Range.IndexOfPosition();

      [System.Diagnostics.DebuggerNonUserCode]
      internal IndexOfPosition()
      {
      }

      /// <summary>
      /// Projects a Position to its hn value, giving the long key that the sorters order by.
      /// </summary>
      public override long Invoke(global::Trulla.Core.Position x)
      {
        return x.hn;
      }
    }

    [Serializable]
    internal sealed class StartOfRange : FSharpFunc<global::Trulla.Core.Range, global::Trulla.Core.Position>
    {
      internal static readonly Range.StartOfRange Instance = new Range.StartOfRange();

      [System.Diagnostics.DebuggerNonUserCode]
      internal StartOfRange()
      {
      }
      
      public override global::Trulla.Core.Position Invoke(global::Trulla.Core.Range x)
      {
        // Reads the hq position of a range; merge pairs this selector with the ascending sorter.
        return x.hq;
      }
    }
    
    [Serializable]
    internal sealed class SortAscending : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<FSharpFunc<global::Trulla.Core.Position, long>, FSharpList<global::Trulla.Core.Position>, FSharpList<global::Trulla.Core.Position>>
    {
      internal static readonly Range.SortAscending Instance = new Range.SortAscending();

      [System.Diagnostics.DebuggerNonUserCode]
      internal SortAscending()
      {
      }


      /// <summary>
      /// Orders the list by the key the projection gives, smallest first; an empty list comes back
      /// empty.
      /// </summary>
      public override FSharpList<global::Trulla.Core.Position> Invoke(FSharpFunc<global::Trulla.Core.Position, long> projection, FSharpList<global::Trulla.Core.Position> list)
      {
        return Microsoft.FSharp.Collections.ListModule.SortBy<global::Trulla.Core.Position, long>(projection, list);
      }
    }

    [Serializable]
    internal sealed class EndOfRange : FSharpFunc<global::Trulla.Core.Range, global::Trulla.Core.Position>
    {
      internal static readonly Range.EndOfRange Instance = new Range.EndOfRange();

      [System.Diagnostics.DebuggerNonUserCode]
      internal EndOfRange()
      {
      }

      public override global::Trulla.Core.Position Invoke(global::Trulla.Core.Range x)
      {
        // Reads the hr position of a range; merge pairs this selector with the descending sorter.
        return x.hr;
      }
    }

    [Serializable]
    internal sealed class DescendingComparison : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Trulla.Core.Position, global::Trulla.Core.Position, int>
    {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<global::Trulla.Core.Position, long> projection;

      [System.Diagnostics.DebuggerNonUserCode]
      internal DescendingComparison(FSharpFunc<global::Trulla.Core.Position, long> projection)
      {
        this.projection = projection;
      }

      /// <summary>
      /// Compares the keys in swapped order so larger keys sort first. For keys a=3 and b=7, num is
      /// 7 and num2 is 3, so the result is 1 and a is placed after b. Equal keys give 0.
      /// </summary>
      public override int Invoke(global::Trulla.Core.Position a, global::Trulla.Core.Position b)
      {
        long num = this.projection.Invoke(b);
        long num2 = this.projection.Invoke(a);
        if (num < num2)
        {
          return -1;
        }
        if (num > num2)
        {
          return 1;
        }
        return 0;
      }
    }

    [Serializable]
    internal sealed class SortDescending : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<FSharpFunc<global::Trulla.Core.Position, long>, FSharpList<global::Trulla.Core.Position>, FSharpList<global::Trulla.Core.Position>>
    {
      internal static readonly Range.SortDescending Instance = new Range.SortDescending();

      [System.Diagnostics.DebuggerNonUserCode]
      internal SortDescending()
      {
      }

      public override FSharpList<global::Trulla.Core.Position> Invoke(FSharpFunc<global::Trulla.Core.Position, long> projection, FSharpList<global::Trulla.Core.Position> list)
      {
        // A new comparer is built on each call because it carries the projection as state, unlike
        // the shared singleton sorters.
        return Microsoft.FSharp.Collections.ListModule.SortWith<global::Trulla.Core.Position>(new Range.DescendingComparison(projection), list);
      }
    }
  }
}
