using Xunit;

// Mono (6.8) can crash when several test threads load assemblies at once, and its Windows Forms are not thread-safe:
// the tests of this assembly run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
