using System.Reflection;

namespace Syrevex.Apps.Generic.ADPUtils
{
  /// <summary>
  /// Tells the layout loader where GAML files live: embedded resources when IsEmbedded is true,
  /// otherwise disk.
  /// </summary>
  public interface IGAMLCustomizationService
  {
    bool IsEmbedded { get; }
    /// <summary>
    /// Read together with EmbeddedResourcePath only when IsEmbedded is true.
    /// </summary>
    Assembly EmbeddedAssembly { get; }
    string EmbeddedResourcePath { get; }

    /// <summary>
    /// Disk folder from which layout files are read when not embedded.
    /// </summary>
    string RootFolderPath { get; }
    /// <summary>
    /// Name of the main GAML file.
    /// </summary>
    string MainFileName { get; }
    /// <summary>
    /// Name of the alternate GAML file presented when a runtime license is not present.
    /// </summary>
    string NoLicenseFileName { get; }
    string ImagePath { get; }
    bool IsStudio { get; }
  }
}
