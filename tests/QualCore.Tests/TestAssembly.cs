using Xunit;

// The jobs share process-wide state (feature configuration, mock proxy generation under Mono): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
