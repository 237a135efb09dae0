using System.Reflection;

// The program's version: 018's HpdApi refuses a program older than its ApiCompatibilityVersion, read from this assembly.
[assembly: AssemblyVersion("2.9.2.813")]
