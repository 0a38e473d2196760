using System;
using System.Collections.Generic;
using System.IO;
using EVDARIA;
using Syrevex.MeshOperation;
using Xunit;

namespace Syrevex.Tests
{
    // GridConverter reads the scanner's .3d3 grid files: a header of 15 ints and 2 doubles (point
    // count, UV offset and UV count among them), x, y, z doubles in millimetres per point, then after
    // the UV offset one pair of int UV indices per grid entry.
    public class GridConverterTests
    {
        static string Write3d3(int pointsPerGrid, int yCountIndex, int yCount, double[] points, int[] uvs)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".3d3");
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                for (int i = 0; i < 7; ++i) writer.Write(0);
                writer.Write(0.5);
                writer.Write(0);
                writer.Write(0.5);
                writer.Write(pointsPerGrid);
                writer.Write(yCountIndex);
                writer.Write(yCount);
                for (int i = 0; i < 4; ++i) writer.Write(0);
                foreach (double value in points) writer.Write(value);
                for (int i = 0; i < yCountIndex * 3; ++i) writer.Write(-7);
                foreach (int value in uvs) writer.Write(value);
            }
            return path;
        }

        [Fact]
        public void ReadsPointsInMetresAndUVsOfTheGrid()
        {
            string path = Write3d3(3, 1, 2, new double[] { 1000, 2000, 500, 250, 0, -500, 9, 9, 9 }, new[] { 1, 2, -1, 70000 });
            GridData grid;
            bool read = GridConverter.Convert3d3ToGrid(path, true, out grid);
            File.Delete(path);

            Assert.True(read);
            // Only the first yCount points are kept; UV indices are cut to 16 signed bits.
            Assert.Equal(new List<float> { 1f, 2f, 0.5f, 0.25f, 0f, -0.5f }, grid.arrPoints);
            Assert.Equal(new List<uint> { 1, 2, uint.MaxValue, 4464 }, grid.arrUVs);
        }

        [Fact]
        public void RefusesGridsThatDoNotFitTheirPoints()
        {
            // More points than the file holds.
            string shortFile = Write3d3(4, 0, 1, new double[] { 1, 2, 3 }, new[] { 0, 0 });
            // More UV entries than points.
            string tooManyUVs = Write3d3(1, 0, 2, new double[] { 1, 2, 3 }, new[] { 0, 0, 1, 1 });
            GridData grid;
            Assert.False(GridConverter.Convert3d3ToGrid(shortFile, false, out grid));
            Assert.False(GridConverter.Convert3d3ToGrid(tooManyUVs, false, out grid));
            File.Delete(shortFile);
            File.Delete(tooManyUVs);
        }
    }
}
