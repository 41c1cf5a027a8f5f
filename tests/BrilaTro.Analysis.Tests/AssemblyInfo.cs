[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)] // one batch, settings and undo history at a time
