using Xunit;

// The program's services are static singletons (script engine scopes, UI and platform services):
// the tests run one at a time, as the program does.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
