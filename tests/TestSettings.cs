using Xunit;

// The Windows Forms tests share one message loop under Mono: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
