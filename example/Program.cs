// The start: plays the engine's part for one level, with the game's own scripts on the engine stand-in.
using UnityEngine;

var level = new Level();
Host.Frame();
Debug.Log("-- OK pressed: the countdown starts and the zombie walks to the player");
level.ui.BtnOk();
for (int second = 1; second <= 5; second++)
{
    Host.Run(1);
    Debug.Log($"-- {second} s: time {level.ui.timeText.text}, zombie {Vector3.Distance(level.zombie.transform.position, level.player.transform.position):F1} m away, health {level.player.health}, health slider {level.ui.slider.value}, zombie bar at {level.zombieBar.transform.position}");
}
Debug.Log("-- The sniper's shot kills the zombie");
level.score.scorePlus += 100;
Object.Destroy(level.zombie.gameObject);
Host.Run(1.5f);
Debug.Log($"-- Won: {level.ui.dia_success.activeSelf}, zombie bar gone: {level.zombieBar == null}");
Debug.Log($"-- End: health {level.player.health}, time left {level.ui.timeText.text}, score {level.score.scorePlus}, " +
    $"totalScore {PlayerPrefs.GetInt("totalScore")}, unlockedLevels {PlayerPrefs.GetInt("unlockedLevels")}");
