using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("OLMConverter.Tests")]
