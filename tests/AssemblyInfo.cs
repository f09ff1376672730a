// The stand-in engine is one global world: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
