using Xunit;

// Windows Forms and the registry are shared by the whole process: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
