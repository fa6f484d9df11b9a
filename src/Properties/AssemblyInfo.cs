using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("VenderScriptLib.Tests")]
