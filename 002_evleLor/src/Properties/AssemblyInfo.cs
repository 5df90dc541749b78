using System.Runtime.CompilerServices;

// The stand-ins' tests drive the worker's own (internal) classes as the program joins them.
[assembly: InternalsVisibleTo("stubs.Tests")]
