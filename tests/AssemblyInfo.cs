using Xunit;

// The engine stand-in's player loop and clock are static: tests that run frames must not overlap.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
