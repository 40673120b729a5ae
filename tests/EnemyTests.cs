using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemyTests : EngineTest
{
    readonly Level level;

    public EnemyTests()
    {
        level = new Level();
        Host.Frame();
    }

    static float Z(Component c) => c.transform.position.z;

    [Fact]
    public void ZombieWalksUpAndBitesOnlyInPlay()
    {
        var walker = level.zombie.gameObject.AddComponent<AIChecking>();
        var anim = level.zombie.GetComponent<Animation>();
        Host.Run(1);
        Assert.Equal(10, Z(level.zombie));
        level.ui.BtnOk();
        Host.Run(1);
        Assert.Equal(7, Z(level.zombie), 2);
        Assert.True(anim.IsPlaying("shamble"));
        Assert.False(walker.enabled);
        Host.Run(2);
        Assert.True(anim.IsPlaying("attack1"));
        Assert.Equal(85, level.player.health);
        level.ui.Btn_Paused();
        Host.Run(2);
        Assert.Equal(85, level.player.health);
    }

    [Fact]
    public void AnimatorZombieWalksThenAttacks()
    {
        level.zombie.enabled = false;
        var zombie = Level.Add<FollowPlayer>("Walker", "Enemy");
        zombie.gameObject.AddComponent<CharacterController>();
        var animator = zombie.gameObject.AddComponent<Animator>();
        (zombie.target, zombie.minRange, zombie.maxRange, zombie.speed) = (level.player.transform, 2, 30, 3);
        zombie.transform.position = new Vector3(0, 0, 5);
        level.ui.BtnOk();
        Host.Run(0.5f);
        Assert.True(animator.GetBool("walk"));
        Assert.False(animator.GetBool("attack"));
        Host.Run(1);
        Assert.True(animator.GetBool("attack"));
        Assert.Equal(85, level.player.health);
    }

    [Fact]
    public void GunmanChasesShootsAndHandsBackToTheWalker()
    {
        level.zombie.enabled = false;
        var gunman = Level.Add<FollowPlayer1>("Gunman", "Enemy");
        gunman.gameObject.AddComponent<CharacterController>();
        var animator = gunman.gameObject.AddComponent<Animator>();
        var walker = gunman.gameObject.AddComponent<AIChecking>();
        var gun = gunman.gameObject.AddComponent<EnemyShooting1>();
        gun.flash = new GameObject("Flash");
        gunman.spc = gunman.gameObject.AddComponent<SphereCollider>();
        (gunman.target, gunman.minRange, gunman.maxRange, gunman.speed) = (level.player.transform, 5, 20, 5);
        gunman.transform.position = new Vector3(0, 0, 15);
        level.ui.BtnOk();
        Host.Frame();
        Assert.False(gunman.spc.enabled);
        Assert.False(walker.enabled);
        for (int i = 0; i < 200 && level.player.health == 100; i++) Host.Frame();
        Assert.Equal(5, Z(gunman), 1);
        Assert.True(gun.flash.activeSelf);
        Assert.True(animator.GetBool("fire"));
        Host.Frame();
        Assert.False(gun.flash.activeSelf);
        Host.Run(1.1f);
        Assert.Equal(70, level.player.health);
        level.player.transform.position = new Vector3(0, 0, 100);
        Host.Frame();
        Assert.True(walker.enabled);
        Assert.False(animator.GetBool("fire"));
    }

    [Fact]
    public void HelicopterFiresEveryFirerateSeconds()
    {
        level.zombie.enabled = false;
        var heli = Level.Add<HeliFire>("Heli");
        heli.transform.position = new Vector3(0, 0, 20);
        (heli.helibullet, heli.gun, heli.firerate) = (Level.Add<Rigidbody>("Bullet"), heli.transform, 2);
        (heli.flash, heli.target) = (new GameObject("Flash"), level.player.transform);
        Host.Frame();
        var bullet = GameObject.Find("Bullet(Clone)");
        Assert.True(heli.flash.activeSelf);
        Assert.Equal(90, level.player.health);
        Assert.Equal(10, Z(bullet.transform), 1);
        Host.Frame();
        Assert.False(heli.flash.activeSelf);
        Host.Run(2);
        Assert.True(bullet == null);
        Assert.Equal(80, level.player.health);
    }

    [Fact]
    public void TankBlastSilencesItsHelicopterAndDropsTheTank()
    {
        var tank = Level.Add<Tankblast>("Tank");
        var tank1 = Level.Add<Tankblast>("Tank 1");
        tank.fire = new GameObject("Fire");
        tank1.fire = new GameObject("Fire 1");
        tank.fire.SetActive(false);
        Host.Frame();
        var heli = Level.Add<HeliFire>("Heli", "helifire");
        var heli1 = Level.Add<HeliFire>("Heli 1", "helifire1");
        tank.TankBlast();
        Assert.True(tank.fire.activeSelf);
        Assert.False(heli.enabled);
        Assert.True(heli1.enabled);
        tank1.TankBlast1();
        Assert.False(heli1.enabled);
        Host.Frame();
        Assert.True(tank.transform.position.y < 0);
    }

    [Fact]
    public void ZombieCatchesTheCitizenWhoDiesAndTheLevelFails()
    {
        level.zombie.enabled = false;
        var spot = new GameObject("Spot");
        spot.transform.position = new Vector3(0, 0, 5);
        var citizen = Level.Add<NavmovementCitizen>("Citizen");
        var citizenAnim = citizen.gameObject.AddComponent<Animation>();
        var agent = citizen.gameObject.AddComponent<NavMeshAgent>();
        (citizen.target, citizen.minRange) = (spot.transform, 1);
        var zombie = Level.Add<NavmovementEnemy>("Hunter");
        zombie.gameObject.AddComponent<Animation>();
        zombie.gameObject.AddComponent<NavMeshAgent>().speed = 4;
        zombie.transform.position = new Vector3(0, 0, -10);
        (zombie.target, zombie.minRange, zombie.dezoom) = (citizen.transform, 1, level.ui.deZoom);
        zombie.blood = new GameObject("Blood");
        zombie.levelfailedcamera = new GameObject("Failed Camera");
        var camera = zombie.levelfailedcamera.AddComponent<SmoothLookAt1>();
        camera.transform.position = new Vector3(20, 0, 0);
        zombie.blood.SetActive(false);
        zombie.levelfailedcamera.SetActive(false);
        var health = Level.Add<Slider>("Citizen Health");
        health.gameObject.AddComponent<ZombieAttack>();
        health.maxValue = health.value = 100;
        Host.Run(1);
        Assert.Equal(0, Z(citizen));
        level.ui.BtnOk();
        Host.Run(0.5f);
        Assert.True(citizenAnim.IsPlaying("run_panik"));
        Host.Run(1.5f);
        Assert.InRange(Z(citizen), 4, 4.1f);
        Assert.Equal(0, agent.speed);
        Assert.True(citizenAnim.IsPlaying("act-2"));
        for (int i = 0; i < 200 && !zombie.blood.activeSelf; i++) Host.Frame();
        Assert.True(zombie.GetComponent<Animation>().IsPlaying("attack2"));
        Assert.True(citizenAnim.IsPlaying("hit_back"));
        Assert.True(health.value < 100);
        Assert.Equal(citizen.transform, camera.target);
        Host.Run(1.1f);
        Assert.True(citizenAnim.IsPlaying("death forward"));
        Assert.True(camera.transform.forward.x < -0.9f);
        Assert.False(level.ui.dia_failed.activeSelf);
        Host.Run(0.5f);
        Assert.True(level.ui.dia_failed.activeSelf);
    }
}
