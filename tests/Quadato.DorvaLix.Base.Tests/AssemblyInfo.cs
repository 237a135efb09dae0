using Xunit;

// The native-core stand-in holds the host's state in plain collections, as the host's one main thread uses them, and
// the main-thread dispatcher is process-wide: the test classes take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
