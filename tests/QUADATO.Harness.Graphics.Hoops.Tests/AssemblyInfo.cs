using Xunit;

// The graphics controls are WinForms controls on forms, and the graphics kernel stand-in holds one key database for
// the process: the test classes take turns (two forms built at once on two threads crash Mono's WinForms).
[assembly: CollectionBehavior(DisableTestParallelization = true)]
