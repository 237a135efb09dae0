using Xunit;

// The tests open WinForms windows; Mono's WinForms is not safe across parallel test threads.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
