// The GUI tests share one X display and the programs keep state in statics: run the tests one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
