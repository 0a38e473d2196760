using System;

namespace updatemanager
{
	/// <summary>
	/// A product (or plug-in) and the version installed: what the update server is asked about
	/// </summary>
	public class ProductInfo
	{
		public string name = "";
		public int versionMajor;
		public int versionMinor;
		public int versionSub;
		public string platform = "";

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public int VersionMajor
		{
			get { return versionMajor; }
			set { versionMajor = value; }
		}

		public int VersionMinor
		{
			get { return versionMinor; }
			set { versionMinor = value; }
		}

		public int VersionSub
		{
			get { return versionSub; }
			set { versionSub = value; }
		}

		public string Platform
		{
			get { return platform; }
			set { platform = value; }
		}
	}
}
