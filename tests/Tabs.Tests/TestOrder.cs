using Xunit;

// The tabs' controls reach the application environment through the static CTEnvironmentPlugin.Instance, which every
// container built with CtCorePluginsModule replaces: the tests of this assembly run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
