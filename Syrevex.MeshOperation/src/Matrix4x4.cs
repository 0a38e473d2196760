namespace Syrevex.MeshOperation
{
    /// <summary>
    /// A 4x4 transform, row by row, as the native mesh code copies it in and out (Module1.CopyMatrix).
    /// </summary>
    public class Matrix4x4
    {
        public double[][] mat = { new double[4], new double[4], new double[4], new double[4] };
    }
}
