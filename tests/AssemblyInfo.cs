// the jobs share the program's folders (Config, Held, Spool): run the tests one at a time
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
