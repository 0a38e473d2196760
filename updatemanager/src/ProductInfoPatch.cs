using System;

namespace updatemanager
{
	/// <summary>
	/// A patch the update server offers for a product: its version, where to get it and the server's answer
	/// </summary>
	public class ProductInfoPatch : ProductInfo
	{
		public int errorCode;                           //!< Product specific error reported by the server, 0 = none
		public string patchLocation;                    //!< URL (http or file) of the patch installer
		public string message = "";
		public string releaseNotesPath = "";

		public ProductInfoPatch(string name, int versionMajor, int versionMinor, int versionSub, string platform, string patchLocation)
		{
			this.name = name;
			this.versionMajor = versionMajor;
			this.versionMinor = versionMinor;
			this.versionSub = versionSub;
			this.platform = platform;
			this.patchLocation = patchLocation;
		}
	}
}
