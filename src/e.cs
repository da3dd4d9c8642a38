#pragma warning disable CS8981 // the lower-case name is the one its callers use
namespace Trulla.Core
{
    /// <summary>
    /// The shared source values, each made once: nc the position of no place, nd the zero
    /// position, ne the zero range.
    /// </summary>
    internal sealed class e
    {
        internal static readonly e he = new e();

        internal readonly Position nc = new Position(-1L);

        internal readonly Position nd = new Position(0L);

        internal readonly Range ne;

        private e()
        {
            ne = new Range(nd, nd);
        }
    }
}
