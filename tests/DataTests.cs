using Xunit;

/// <summary>The strings table read through StringsConfig.</summary>
public class DataTests
{
    [Fact]
    public void AnUnknownStringKeyShowsUnknown()
    {
        Assert.Equal("UNKNOWN", StringsConfig.Instance.GetString("lbl_no_such_key"));
    }
}
