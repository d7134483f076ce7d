using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuStartsAndDrawsPlayMap()
    {
        Run("frames 10");
        Assert.True(Drawn("Play Map").Enabled);
        Assert.Contains("Label \"Highscore: 0\"", Screen());
        Assert.Contains("Label \"Classic\"", Screen());
        Assert.Contains("Label \"Level 1\"", Screen());
    }
}
