using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("dalnoRex.Tests")]
