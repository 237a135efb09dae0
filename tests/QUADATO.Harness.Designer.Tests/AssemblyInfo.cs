using Xunit;

// The designer's documents, tasks and the project share process-wide state (the current project, the
// relation and graphics caches): the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
