using Xunit;

// Windows Forms under Mono runs on one UI thread: the tests, which build forms and controls, run one
// collection at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
