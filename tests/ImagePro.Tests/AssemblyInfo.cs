using Xunit;

// The program's forms and static settings are shared: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
