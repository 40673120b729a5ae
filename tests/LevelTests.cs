using UnityEngine;
using Xunit;

public class LevelTests : EngineTest
{
    readonly Level level;

    public LevelTests()
    {
        level = new Level();
        level.zombie.enabled = false;
        Host.Frame();
    }

    [Fact]
    public void DamageIsLockedForASecond()
    {
        level.player.PlayerHealth(15);
        Host.Run(0.5f);
        level.player.PlayerHealth(15);
        Assert.Equal(85, level.player.health);
        Host.Run(0.6f);
        level.player.PlayerHealth(15);
        Assert.Equal(70, level.player.health);
    }

    [Fact]
    public void CountdownStartsAtOkAndFailsTheLevelWhenItRunsOut()
    {
        Host.Run(1);
        Assert.Equal("20", level.ui.timeText.text);
        level.ui.BtnOk();
        Host.Run(5.5f);
        Assert.Equal("14", level.ui.timeText.text);
        Assert.Equal("14", level.ui.mainTimeText.text);
        Assert.False(level.ui.dia_failed.activeSelf);
        Host.Run(15);
        Assert.True(level.ui.dia_failed.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }
}
