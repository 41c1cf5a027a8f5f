[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)] // WinForms controls on one thread at a time
