namespace Syrevex.Shared.Interop.Services.Help
{
  /// <summary>
  /// Defines <see cref="IHelpMapService"/>.
  /// </summary>
  public interface IHelpMapService
  {
    /// <summary>
    /// Loads the help map file.
    /// </summary>
    /// <param name="mapPath">File path of the help map.</param>
    void LoadMap(string mapPath);
    /// <summary>
    /// Get Help topic URI by <paramref name="topicKey"/>.
    /// </summary>
    /// <param name="topicKey">Map ID or URL Key of the help topic.</param>
    /// <returns>The help topic URI found by the <paramref name="topicKey"/>; <c>empty string</c> if no URI found.</returns>
    string GetTopicUri (string topicKey);
  }
}
