using System.Reflection;

// The program's version, as QUADATO.Harness.Common carries it: the About box and the log read this assembly's.
[assembly: AssemblyVersion("2.9.2.813")]
