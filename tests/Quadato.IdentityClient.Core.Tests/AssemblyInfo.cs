using Xunit;

// The library keeps its state in statics (UserClientAuthData, EAuthorization, Mgmt): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
