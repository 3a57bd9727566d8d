// The tests share the program's singletons and static tables, as the program does: run them one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
