using Xunit;

// The jobs under test keep their state in process-wide statics (units, scripts, providers), so the
// test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
