using System;

namespace Syrevex.Shared.Interop.Services.Wpf
{
	/// <summary>
	/// License util interface -- add more methods as needed.
	/// </summary>
	public interface ILicenseValidator
	{
		/// <summary>
		/// Used for inactivity license revalidation
		/// </summary>
		void ValidateLicense();
		/// <summary>
		/// Used for inactivity license revalidation
		/// </summary>
		TimeSpan TimeRemaining { get; set; }
		/// <summary>
		/// Used for inactivity license revalidation
		/// </summary>
		TimeSpan TotalTime { get; set; }
	}
}
