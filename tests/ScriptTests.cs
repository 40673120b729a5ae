/*
 * Exercises single behaviours on their own objects: walkers that move once a level is in play,
 * look-at scripts, a music object kept across level loads, a screenshot key, a keyboard mover, a
 * fan, an animation, a jumping target and a ragdoll. Each test adds the component, advances frames
 * or seconds, and checks positions, directions, enabled flags, files or PlayerPrefs.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ScriptTests : EngineTest
{
    /// <summary>
    /// Builds a level with its zombie disabled and presses OK, so walkers added afterwards see a
    /// game in play.
    /// </summary>
    static void Play()
    {
        var level = new Level();
        level.zombie.enabled = false;
        Host.Frame();
        level.ui.BtnOk();
    }

    static T Walker<T>(string name) where T : MonoBehaviour, new()
    {
        var script = Level.Add<T>(name);
        // Each walker gets a CharacterController and a disabled AIChecking, so a test can see
        // whether the script turns AIChecking on.
        script.gameObject.AddComponent<CharacterController>();
        script.gameObject.AddComponent<AIChecking>().enabled = false;
        return script;
    }

    [Fact]
    public void CivilianWalksOnceTheGameStarts()
    {
        Play();
        var civilian = Walker<CivillianRun>("Civilian");
        var anim = civilian.gameObject.AddComponent<Animation>();
        Host.Run(1);
        Assert.True(anim.IsPlaying("walk_stealth"));
        Assert.True(civilian.GetComponent<AIChecking>().enabled);
        // After one second the civilian has moved about 2 units along z.
        Assert.Equal(2, civilian.transform.position.z, 0.1f);
    }

    [Fact]
    public void WalkerStopsAtAStopMarkerOnce()
    {
        Play();
        // At speed 10 toward a marker of radius 1 at z = 5, the walker stops near z = 4 where it
        // meets the sphere, the marker is deactivated and the walker disabled; re-enabled, it
        // stays enabled because the marker is gone.
        var walker = Walker<StopMyCamera>("Camera").GetComponent<AIChecking>();
        (walker.enabled, walker.speed) = (true, 10);
        var marker = Level.Add<SphereCollider>("Marker", "Stop");
        (marker.transform.position, marker.radius) = (new Vector3(0, 0, 5), 1);
        Host.Run(1);
        Assert.False(walker.enabled);
        Assert.False(marker.gameObject.activeSelf);
        Assert.Equal(4, walker.transform.position.z, 0.2f);
        walker.enabled = true;
        Host.Run(1);
        Assert.True(walker.enabled);
    }

    [Fact]
    public void SmoothLookAtEasesTowardItsTargetOrTurnsItsBack()
    {
        var look = Level.Add<SmoothLookAt>("Look");
        look.target = new GameObject("Target").transform;
        look.target.position = new Vector3(10, 0, 0);
        Host.Frame();
        // One frame turns only part of the way toward a target on +x; after a second it nearly
        // faces it, and with smoothing off it faces straight away, forward.x = -1.
        Assert.InRange(look.transform.forward.x, 0.1f, 0.3f);
        Host.Run(1);
        Assert.True(look.transform.forward.x > 0.99f);
        look.smooth = false;
        Host.Frame();
        Assert.Equal(-1, look.transform.forward.x, 0.001f);
    }

    [Fact]
    public void SmoothLookAt1ClosesInToMinDistance()
    {
        var look = Level.Add<SmoothLookAt1>("Look");
        look.target = new GameObject("Target").transform;
        look.target.position = new Vector3(100, 0, 0);
        Host.Frame();
        // With the target at x = 100, the object is at x = 10 after one frame and at x = 90, ten
        // units short, after a second, facing the target.
        Assert.Equal(10, look.transform.position.x, 0.01f);
        Host.Run(1);
        Assert.Equal(90, look.transform.position.x, 0.01f);
        Assert.True(look.transform.forward.x > 0.99f);
    }

    [Fact]
    public void OneMusicObjectLivesOnWithTheLevelsVolume()
    {
        var music = Level.Add<AudioSource>("Music");
        music.gameObject.AddComponent<SoundManager>();
        var copy = Level.Add<AudioSource>("Music 2").gameObject.AddComponent<SoundManager>();
        Application.LoadLevel(3);
        Host.Frame();
        // The second SoundManager's object is removed while the first survives the load; volume is
        // 0.3 in level 3 and 1 in level 1.
        Assert.True(copy == null);
        Assert.True(music != null);
        Assert.Equal(0.3f, music.volume);
        Application.LoadLevel(1);
        Host.Frame();
        Assert.Equal(1, music.volume);
    }

    [Fact]
    public void ReturnSavesNumberedScreenshots()
    {
        // The working directory moves to a temporary folder so the screenshots land there, and
        // finally restores it even when an assertion fails.
        var folder = Directory.CreateTempSubdirectory().FullName;
        var home = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(folder);
        try
        {
            Level.Add<ScreenCap>("Capture");
            for (int i = 0; i < 2; i++)
            {
                Host.Press(KeyCode.Return);
                // Each press is followed by two frames; the files are numbered 0 and 1 and the
                // Screen counter ends at 2.
                Host.Frame();
                Host.Frame();
            }
            Assert.True(File.Exists("transport0.png") && File.Exists("transport1.png"));
            Assert.Equal(2, PlayerPrefs.GetInt("Screen"));
        }
        finally
        {
            Directory.SetCurrentDirectory(home);
        }
    }

    [Fact]
    public void ArrowKeysMoveAtSpeed()
    {
        var mover = Level.Add<SimpleController>("Mover");
        Host.Press(KeyCode.UpArrow);
        Host.Press(KeyCode.RightArrow);
        // Holding up and right for one second moves 3 units on x and 3 on z.
        Host.Run(1);
        Host.Release(KeyCode.UpArrow);
        Host.Release(KeyCode.RightArrow);
        Host.Frame();
        Assert.Equal(3, mover.transform.position.x, 0.01f);
        Assert.Equal(3, mover.transform.position.z, 0.01f);
    }

    [Fact]
    public void FanTurnsAboutY()
    {
        var fan = Level.Add<RotateFan>("Fan");
        // One frame of 0.09 s must turn forward from +z to +x, a quarter turn about Y.
        Host.Frame(0.09f);
        Assert.Equal(1, fan.transform.forward.x, 0.001f);
    }

    [Fact]
    public void RunKeepsPlaying()
    {
        var anim = Level.Add<Animation>("Runner");
        anim.gameObject.AddComponent<RunScript>();
        Host.Frame();
        // The run clip is stopped by hand and must be playing again after the next frame.
        anim.Stop("run");
        Host.Frame();
        Assert.True(anim.IsPlaying("run"));
    }

    [Fact]
    public void TargetJumpsEvery300Frames()
    {
        var target = Level.Add<Targethange>("Target");
        // 300 frames leave the target at the origin; the 301st moves it to (24, 0, 10).
        for (int i = 0; i < 300; i++) Host.Frame();
        Assert.Equal(Vector3.zero, target.transform.position);
        Host.Frame();
        Assert.Equal(new Vector3(24, 0, 10), target.transform.position);
    }

    [Fact]
    public void RagdollGivesEveryBodyItsStartingVelocity()
    {
        var ragdoll = Level.Add<RagdollForce>("Ragdoll");
        ragdoll.startingVelocity = new Vector3(0, 5, 0);
        var root = ragdoll.gameObject.AddComponent<Rigidbody>();
        // The limb is a child with its own Rigidbody, so both root and child bodies must get the
        // starting velocity.
        var limb = Level.Add<Rigidbody>("Limb");
        limb.transform.parent = ragdoll.transform;
        Host.Frame();
        Assert.Equal((ragdoll.startingVelocity, ragdoll.startingVelocity), (root.velocity, limb.velocity));
    }
}
