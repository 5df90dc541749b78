using System.Runtime.CompilerServices;

// The tests drive the agent's own (internal) classes as the program joins them.
[assembly: InternalsVisibleTo("lorreBex.Tests")]
[assembly: InternalsVisibleTo("stubs.Tests")]
