using System.IO;

namespace EVDARIA
{
	public class GridConverter
	{
		//3d3 grid to Syrevex grid format
		public static bool Convert3d3ToGrid(string path3D3, bool unwaveData, out Syrevex.MeshOperation.GridData gridData)
		{
			using (BinaryReader br = new BinaryReader(File.Open(path3D3, FileMode.Open, FileAccess.Read)))
			{
				gridData = new Syrevex.MeshOperation.GridData();

				//skip magic number
				br.ReadInt32();

				//skip profilesPerScan
				br.ReadInt32();

				//skip pointsPerProfile
				br.ReadInt32();

				//skip maxPointPerProfile
				br.ReadInt32();

				//skipped minY
				br.ReadInt32();

				//skipped maxY
				br.ReadInt32();

				//skip mergedPointsPerGrid
				br.ReadInt32();

				//skip storedCaptureDirectionResolution
				br.ReadDouble();

				//skip captureDirection
				br.ReadInt32();

				//skip captureProfileResolution
				br.ReadDouble();

				//reads the number of points per grid
				int pointsPerGrid = br.ReadInt32();

				//reads the x axis count
				int yCountIndex = br.ReadInt32();

				//reads in the y axis count 
				int yCount = br.ReadInt32();

				//skip 4 ints 
				br.ReadInt32();
				// Header is 12 ints and 2 doubles; point data starts right after these four ints.
				br.ReadInt32();
				br.ReadInt32();
				br.ReadInt32();

				//no points
				if (pointsPerGrid < 0)
				{
					return false;
				}

				//the point block has to fit into the rest of the file
				if ((long)pointsPerGrid * 3 * sizeof(double) > br.BaseStream.Length - br.BaseStream.Position)
				{
					// Each point is three doubles (x, y, z), so 1000 points need 24000 bytes after
					// the header; the long cast keeps the product from overflowing int.
					return false;
				}

				//every uv entry refers to one of the points read above
				if (yCount > pointsPerGrid)
				{
					// Entry i of the UV block uses point i, so more entries than points would
					// index past points3d.
					return false;
				}

				//3d points
				float[] points3d = new float[pointsPerGrid * 3];

				//read in x y and z pts in
				for (int i = 0; i < 3 * pointsPerGrid; ++i)
				{
					// Coordinates are narrowed from double to float here, before the mm-to-m
					// scaling.
					points3d[i] = (float)br.ReadDouble();
				}

				//seek to the position of the y axis index inside the file, because 
				//our x axis represents the profile number and the y axis represents the 
				//points per profile
				br.BaseStream.Seek(yCountIndex * 4 * 3, SeekOrigin.Current);

				//read in the x and y uv coords
				for (int i = 0; i < yCount; ++i)
				{
					//read in the x index for the UVs
					short u_index = (short)br.ReadInt32();

					//read in the y index for the UVs
					short v_index = (short)br.ReadInt32();

					//convert the file from mm to meters
					float x = points3d[i * 3 + 0] * 1e-3f;
					// Scaling by 1e-3 turns millimetres into metres, e.g. 250 mm becomes 0.25.
					float y = points3d[i * 3 + 1] * 1e-3f;
					float z = points3d[i * 3 + 2] * 1e-3f;

					//add points to the array
					gridData.arrPoints.Add(x);
					gridData.arrPoints.Add(y);
					gridData.arrPoints.Add(z);

					//add u and v to their arrays
					gridData.arrUVs.Add((uint)u_index);
					// Indices are truncated to 16 bits before widening, so a negative value
					// becomes a large unsigned number.
					gridData.arrUVs.Add((uint)v_index);
				}

				if (unwaveData)
				{
					Syrevex.MeshOperation.Align.unwaveGridData(gridData);
				}

				return true;
			}
		}
	}
}
