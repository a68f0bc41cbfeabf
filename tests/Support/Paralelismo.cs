using Xunit;

// The tests share the stand-in server, the store, the settings and files in the working folder:
// they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
