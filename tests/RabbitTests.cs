using UnityEngine;
using Xunit;

public class RabbitTests : GameTest
{
    [Fact]
    public void J18_AnActionPlaysAndReturnsToIdleWhenItEnds()
    {
        StartIn("Main", 1);
        Output();
        Do("click Action2");
        Assert.Contains("RabbitSprite animates ch2", Output());
        Do("wait 2.1");
        Assert.Contains("RabbitSprite animates Idle", Output());
        Assert.Equal("Idle", Find<RabbitManager>().currentAnim);
    }
}
