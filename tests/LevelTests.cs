/*
 * Drives a freshly built level through its UI, player, score and enemy scripts by calling button
 * handlers, setting fields and advancing frames or seconds, then reads back texts, dialogs, time
 * scale and PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class LevelTests : EngineTest
{
    readonly Level level;

    /// <summary>
    /// The zombie is disabled so it does not act, and one frame runs the scripts' start-up code
    /// before any test body.
    /// </summary>
    public LevelTests()
    {
        level = new Level();
        level.zombie.enabled = false;
        Host.Frame();
    }

    [Fact]
    public void DamageIsLockedForASecond()
    {
        // Health starts at 100: the first hit gives 85, the second at 0.5 s is ignored, and the
        // third at 1.1 s lands for 70.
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
        // A second passing before OK leaves the timer at 20, so the countdown only begins with
        // BtnOk.
        Host.Run(1);
        Assert.Equal("20", level.ui.timeText.text);
        level.ui.BtnOk();
        Host.Run(5.5f);
        // 20 − 5.5 = 14.5 is shown as 14 on both timer texts.
        Assert.Equal("14", level.ui.timeText.text);
        Assert.Equal("14", level.ui.mainTimeText.text);
        Assert.False(level.ui.dia_failed.activeSelf);
        // Fifteen more seconds run past zero, which must open the failed dialog and freeze time.
        Host.Run(15);
        Assert.True(level.ui.dia_failed.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ScoreAndHealthShowAndNoHealthFails()
    {
        level.ui.BtnOk();
        level.score.scorePlus = 40;
        level.player.health = 50;
        Host.Frame();
        Assert.Equal("Score: 40", level.ui.GameScore.text);
        Assert.Equal("40", level.ui.ScoreText.text);
        Assert.Equal(50, level.ui.slider.value);
        Assert.False(level.ui.dia_failed.activeSelf);
        level.player.health = 0;
        Host.Frame();
        Assert.True(level.ui.dia_failed.activeSelf);
    }

    [Fact]
    public void LastEnemyGoneWinsASecondLaterOnce()
    {
        PlayerPrefs.SetInt("totalScore", 50);
        level.ui.BtnOk();
        level.ui.deZoom.Zoom(true);
        level.score.scorePlus = 30;
        Object.Destroy(level.zombie.gameObject);
        // The last enemy goes at time zero: at 0.9 s there is no success yet, at 1.1 s the dialog
        // shows.
        Host.Run(0.9f);
        Assert.False(level.ui.dia_success.activeSelf);
        Host.Run(0.2f);
        Assert.True(level.ui.dia_success.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.False(level.ui.hideAll[0].activeSelf);
        Assert.False(level.player.GetComponent<FPSInputController>().enabled);
        Assert.False(level.player.GetComponent<CharacterMotor>().enabled);
        Assert.False(level.ui.deZoom.Zoomed);
        // The stored 50 plus the level's 30 gives 80, and a second Dia_Success call must not add
        // it again.
        Assert.Equal(80, PlayerPrefs.GetInt("totalScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlockedLevels"));
        level.ui.Dia_Success();
        Assert.Equal(80, PlayerPrefs.GetInt("totalScore"));
    }

    [Fact]
    public void WinningNeverLowersUnlockedLevels()
    {
        PlayerPrefs.SetInt("unlockedLevels", 5);
        level.ui.BtnOk();
        level.ui.Dia_Success();
        Assert.Equal(5, PlayerPrefs.GetInt("unlockedLevels"));
    }

    [Fact]
    public void PauseOnlyInPlayAndResumeUndoesIt()
    {
        var controller = level.player.GetComponent<FPSInputController>();
        // Pausing before OK is ignored, as is pausing after the failed dialog.
        level.ui.Btn_Paused();
        Assert.False(level.ui.dia_pause.activeSelf);
        level.ui.BtnOk();
        level.ui.Btn_Paused();
        Assert.True(level.ui.dia_pause.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.False(level.ui.hideAll[0].activeSelf);
        Assert.False(controller.enabled);
        level.ui.Btn_Resume();
        Assert.False(level.ui.dia_pause.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.True(level.ui.hideAll[0].activeSelf);
        Assert.True(controller.enabled);
        level.ui.Dia_Failed();
        level.ui.Btn_Paused();
        Assert.False(level.ui.dia_pause.activeSelf);
    }

    [Fact]
    public void ButtonsLoadTheirLevels()
    {
        level.ui.Dia_Failed();
        level.ui.Btn_Restart();
        // Restart loads index 3 and restores time scale 1; Next, Main Menu and Levels load 4, 1
        // and 2.
        Assert.Equal((3, 1f), (Application.loadedLevel, Time.timeScale));
        Assert.True(level.ui.loading.activeSelf);
        level.ui.Btn_Next();
        Assert.Equal(4, Application.loadedLevel);
        level.ui.Btn_MainMenu();
        Assert.Equal(1, Application.loadedLevel);
        level.ui.BtnLevels();
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void HealthBarFollowsItsEnemyAndGoesWithIt()
    {
        var enemy = level.zombie.GetComponent<DamageManager>();
        level.ui.BtnOk();
        enemy.hp = 40;
        Host.Frame();
        Assert.Equal((100f, 40f), (level.zombieBar.maxValue, level.zombieBar.value));
        // The bar must sit at the screen point two units above the enemy, with max 100 and value
        // equal to its hp.
        var above = Camera.main.WorldToScreenPoint(enemy.transform.position + new Vector3(0, 2, 0));
        Assert.Equal(above, level.zombieBar.transform.position);
        Object.Destroy(enemy.gameObject);
        // The bar must be gone within 0.1 s of its enemy's destruction.
        Host.Run(0.1f);
        Assert.True(level.zombieBar == null);
    }
}
