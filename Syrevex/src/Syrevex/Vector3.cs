namespace Syrevex
{
	/// <summary>
	/// A point or direction of three doubles. A class, so that a vector left null is not sent.
	/// </summary>
	public class Vector3
	{
		public double x;
		public double y;
		public double z;

		public Vector3 (double x, double y, double z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}
}

namespace Syrevex.Vector
{
}

namespace Syrevex.Polygon
{
}
