using Xunit;
public class SmokeTest { [Fact] public void Runs() { Assert.Equal("x", System.IO.Path.GetFileName("a\\x")); } }
