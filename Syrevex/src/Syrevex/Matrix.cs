/*
 * Holds a 4x4 array of doubles, created zero-filled.
 */
namespace Syrevex
{
	public class Matrix
	{
		public double[,] mat;
	
		public Matrix ()
		{
			// All entries start at 0.0, not as an identity matrix.
			mat = new double[4,4];
		}
	}
}
