// ABLoaderCache and the label settings' fields are internal; the tests drive them directly.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Realize.Tests")]
