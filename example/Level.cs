// The host's part for one level: the objects the level's scene would hold, wired as the editor would
// have wired them. Scenes are not written; this is kept short.
using UnityEngine;
using UnityEngine.UI;

public class Level
{
    public readonly UIScript ui;
    public readonly PlayerHeathScript player;
    public readonly ScoreManager score;
    public readonly FollowPlayer zombie;
    public readonly Slider zombieBar;

    public static T Add<T>(string name, string tag = "Untagged", bool active = true) where T : Component, new()
    {
        var go = new GameObject(name) { tag = tag };
        go.SetActive(active);
        return go.AddComponent<T>();
    }

    public Level()
    {
        Application.LoadLevel(3);
        player = Add<PlayerHeathScript>("Player", "Player");
        player.gameObject.AddComponent<FPSInputController>();
        player.gameObject.AddComponent<CharacterMotor>();
        score = Add<ScoreManager>("GameManager", "GameManager");
        Add<Transform>("ActionCamera", "ActionCamera");
        var camera = Add<Camera>("Main Camera", "MainCamera");
        camera.transform.position = new Vector3(0, 1.6f, 0);

        var health = Add<Slider>("Health", "Slider");
        health.maxValue = 100;
        ui = Add<UIScript>("Canvas", "Canvas");
        ui.objective = new GameObject("Objective");
        ui.dia_pause = new GameObject("Paused");
        ui.dia_success = new GameObject("Success");
        ui.dia_failed = new GameObject("Failed");
        ui.loading = new GameObject("Loading");
        foreach (var dialog in new[] { ui.dia_pause, ui.dia_success, ui.dia_failed, ui.loading }) dialog.SetActive(false);
        ui.shootbutton = new GameObject("Shoot");
        ui.zoombutton = new GameObject("Zoom");
        ui.stop = new GameObject("Stop");
        ui.hideAll = new[] { new GameObject("Hud"), health.gameObject };
        ui.identities = new[] { new GameObject("Identity") };
        ui.timeText = Add<Text>("Time");
        ui.mainTimeText = Add<Text>("Main Time");
        ui.timeText2 = Add<Text>("Time 2");
        ui.ScoreText = Add<Text>("Score");
        ui.GameScore = Add<Text>("Game Score");
        ui.deZoom = player.gameObject.AddComponent<GunHanddle>();

        var enemy = new GameObject("Zombie") { tag = "Enemy" };
        enemy.transform.position = new Vector3(0, 0, 10);
        enemy.AddComponent<CharacterController>();
        enemy.AddComponent<Animation>();
        enemy.AddComponent<DamageManager>();
        zombie = enemy.AddComponent<FollowPlayer>();
        zombie.target = player.transform;
        zombie.minRange = 2;
        zombie.maxRange = 30;
        zombie.speed = 3;
        zombieBar = Add<Slider>("Zombie Health");
        zombieBar.transform.parent = ui.transform;
        var bar = zombieBar.gameObject.AddComponent<HealthBar>();
        bar.target = enemy.transform;
        bar.position = 2;
    }
}
