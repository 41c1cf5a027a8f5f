[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)] // one batch, settings and form at a time
