using Xunit;

// The pages share static state (LocalData, Switcher, LoadedDocument), as in the program.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
