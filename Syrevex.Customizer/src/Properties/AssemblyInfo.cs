using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Syrevex.Tests")]
