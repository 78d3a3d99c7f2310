// Forms are created by several test classes; Mono's WinForms is not safe for that in parallel.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
