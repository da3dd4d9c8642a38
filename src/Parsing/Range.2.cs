namespace Trulla.Core.Parsing
{
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;

  public static partial class Range
  {
    /// <summary>
    /// Picks one value of every range, sorts them with the sort closure keyed by the position
    /// index and returns the first. An empty list fails as List.head does.
    /// </summary>
    internal static TSorted mq<TPicked, TSorted>(
      FSharpList<global::Trulla.Core.Range> ranges,
      FSharpFunc<global::Trulla.Core.Range, TPicked> pick,
      Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<FSharpFunc<global::Trulla.Core.Position, long>, FSharpList<TPicked>, FSharpList<TSorted>> sort)
    {
      return ListModule.Head(sort.Invoke(Range.IndexOfPosition.Instance, ListModule.Map(pick, ranges)));
    }
  }
}
