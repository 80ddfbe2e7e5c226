using Xunit;

// The native stand-in is one process-wide host (heap, hospice, host settings), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
