namespace Syrevex.MeshOperation
{
    public static class Align
    {
        /// <summary>
        /// Unwaves the grid's points in place through the native mesh library.
        /// </summary>
        public static void unwaveGridData(GridData gridData)
        {
            float[] points = gridData.arrPoints.ToArray();
            Syrevex._Native.GridAlign.unwaveGrid(points, gridData.arrUVs.ToArray());
            gridData.arrPoints.Clear();
            gridData.arrPoints.AddRange(points);
        }
    }
}
