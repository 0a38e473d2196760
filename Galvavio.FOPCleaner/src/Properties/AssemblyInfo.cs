using System.Reflection;
using Galvavio;

[assembly: AssemblyTitle("Galvavio.FOPCleaner")]
[assembly: AssemblyProduct("Galvavio.FOPCleaner")]
[assembly: AssemblyVersion(VersionInfo.Version)]
[assembly: AssemblyFileVersion(VersionInfo.Version)]
