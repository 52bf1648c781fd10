using Xunit;

public class JobTests
{
    [Fact]
    public void placeholder()
    {
        Assert.True(true);
    }
}
