/*
 * Exposes two shared Position values, none and zero, as static properties.
 */
namespace Trulla.Core.Parsing
{
  public static class Position
  {
    public static global::Trulla.Core.Position none => e.he.nc;

    public static global::Trulla.Core.Position zero => e.he.nd;
  }
}
