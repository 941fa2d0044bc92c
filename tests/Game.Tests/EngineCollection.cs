using Xunit;

// The engine stand-in is one static world: tests that use it run one at a time.
[CollectionDefinition("engine", DisableParallelization = true)]
public class EngineCollection { }
