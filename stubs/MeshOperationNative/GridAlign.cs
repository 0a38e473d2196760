// Stand-in for the native mesh library behind Syrevex.MeshOperation (part 005), which is not in this
// project: its grid unwave routine, declared here, leaves the grid as it is.
namespace Syrevex._Native
{
    public static class GridAlign
    {
        /// <summary>
        /// Unwaves a grid's points (x, y, z per point) in place, given its u, v index pairs; the
        /// stand-in changes nothing.
        /// </summary>
        public static void unwaveGrid(float[] points, uint[] uvs)
        {
        }
    }
}
