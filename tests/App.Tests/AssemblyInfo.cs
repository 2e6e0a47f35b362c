// Windows Forms under Mono runs the tests' windows one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
