/*
 * Describes a product through read-only strings: names, namespace, version parts, build number,
 * build date and internal version.
 */
using System;

namespace Syrevex.Apps.Generic.ADPUtils {
  public interface IProductService {
    string Name { get; }
    string FullName { get; }
    string Namespace { get; }
    string Version { get; }
    string MajorVersion { get; }
    string BuildNumber { get; }
    string BuildDate { get; }
    string InternalVersion { get; }
  }
}
