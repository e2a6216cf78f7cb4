using Xunit;

// The tab tests show Windows Forms under Mono, which does not stand forms on several test threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
