// The engine stand-in keeps one scene, one data folder and one console: the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
