using System.Collections.Generic;

namespace Syrevex.MeshOperation
{
    /// <summary>
    /// A scanned grid: three floats (x, y, z) per point and two indices (u, v) per point.
    /// </summary>
    public class GridData
    {
        public List<float> arrPoints = new List<float>();
        public List<uint> arrUVs = new List<uint>();
    }
}
