using System.Reflection;

// The product's name, which the application services read from the entry assembly (help file,
// add-in folders, About box).
[assembly: AssemblyProduct("Syrevex")]
