using Xunit;

// The tests run one after another: under Mono, XmlSerializer construction in parallel test classes (the EPIS
// configuration, KBL and message tests) can deadlock on the runtime's serializer cache lock.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
