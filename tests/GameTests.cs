using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's state is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    // Lets go of the keys held before, then loads that scene.
    private static void Load(int level)
    {
        // This frame with no keys leaves Input.before empty. A key held at the end of the last
        // test is then neither seen as released nor able to block the next press.
        Host.Run(0.02f);
        Scenes.Register();
        Application.LoadLevel(level);
        // EndOfFrame destroys every live object and builds the requested scene without running a
        // frame, so the new scene's Start calls happen on the next frame.
        Host.EndOfFrame();
    }

    private static GameObject Find(string name)
    {
        // Gives the first live object with that name, or null once it has been destroyed and left
        // the list.
        return Host.objects.FirstOrDefault(o => o.name == name);
    }

    private static int Count(string tag)
    {
        return Host.objects.Count(o => o.tag == tag);
    }

    // A live box with that tag at that place.
    private static GameObject Put(string tag, Vector3 position, bool isTrigger = false)
    {
        // The object is named after its tag and keeps the collider's default 1 by 1 box.
        GameObject thing = new GameObject(tag) { tag = tag };
        thing.AddComponent<Collider2D>().isTrigger = isTrigger;
        thing.transform.position = position;
        return thing;
    }

    private static GameObject Player { get { return Find("Player"); } }

    // Something with that tag reaches the ship.
    private static void Hit(string tag)
    {
        // Each call makes a new box and so a new pair, so each hit sends one enter message even
        // while earlier boxes remain at the ship.
        Put(tag, Player.transform.position);
        Host.Frame();
    }

    // Releases the keys for a frame, then presses Space for one.
    private static bool Fires()
    {
        // GetKeyDown needs Space to be absent in the frame before, so without this empty frame a
        // second Fires in a row would not count as a press.
        Host.Run(0.02f);
        Host.Run(0.02f, KeyCode.Space);
        return Player.GetComponent<PlayerShoot>().GetShootSpawned();
    }

    [Fact]
    public void PlayOpensTheGame()
    {
        Load(0);
        Find("Play").SendMessage("OnClick");
        Host.EndOfFrame();
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(Player);
    }

    [Fact]
    public void RRestarts()
    {
        Load(1);
        Host.Run(1, KeyCode.D);
        Host.Run(0.02f, KeyCode.R);
        Assert.Equal(1, Application.loadedLevel);
        // The reloaded scene places a new player at its start, x = -10.
        Assert.Equal(-10, Player.transform.position.x);
    }

    [Fact]
    public void EnemysComeInWavesOfThreeUpToTheCap()
    {
        Load(1);
        Find("GameController").GetComponent<EnemySpaw>().MaxEnemys = 4;
        Host.Run(2);
        Assert.Equal(0, Count("Enemy"));
        Host.Run(1);
        // Three spawns in a row take the three spaw points in turn, one each, with the cap of 4
        // not yet reached.
        Assert.Equal(3, Count("Enemy"));
        Object.Destroy(Find("Enemy(Clone)"));
        Host.Run(0.1f);
        // Destroy takes effect at the end of a frame; the count is back to 3 because the fourth
        // and last allowed enemy has come in.
        Assert.Equal(3, Count("Enemy"));
        Object.Destroy(Find("Enemy(Clone)"));
        Host.Run(0.1f);
        // The total spawned has reached MaxEnemys = 4, so no replacement comes and the count
        // drops.
        Assert.Equal(2, Count("Enemy"));
    }

    [Fact]
    public void DMovesRightUntilTheBound()
    {
        Load(1);
        Host.Run(1, KeyCode.D);
        Host.Run(0.02f);
        // 50 frames of D then one frame with no key. The expected x is one second of travel at
        // LOWER_PLAYER_MOVEMENT_SPEED from -10, to 3 decimal places.
        Assert.Equal(-10 + GAMEDESIGN.LOWER_PLAYER_MOVEMENT_SPEED, Player.transform.position.x, 3);
        Host.Run(0.5f, KeyCode.A, KeyCode.D);
        Assert.True(Player.transform.position.x > -5);
        Host.Run(8, KeyCode.D);
        // After 8 s of D the ship rests at x = 15, the bound the level's edges leave for it.
        Assert.Equal(15, Player.transform.position.x);
        Assert.False(Player.GetComponent<PlayerMovement>().GetIsMoving());
    }

    [Fact]
    public void SpaceFiresOncePerPressAfterTheDelay()
    {
        Load(1);
        Host.Run(0.02f, KeyCode.Space);
        // Only the fired clone carries this tag among live objects, since the shot template is not
        // live.
        Assert.Equal(1, Count("Player Shoot"));
        // The shot starts at the ShootPoint, 1.5 to the right of the ship.
        Assert.Equal(Find("ShootPoint").transform.position.x, Find("Shot(Clone)").transform.position.x);
        Assert.False(Fires());
        // Space stays held past the delay.
        Host.Run(0.6f, KeyCode.Space);
        Assert.Equal(1, Count("Player Shoot"));
        Assert.True(Fires());
        Host.Run(2);
        Assert.Equal(0, Count("Player Shoot"));
    }

    [Fact]
    public void MovingClimbsSpeedTiersAndStillnessDropsThem()
    {
        Load(1);
        Host.Run(2, KeyCode.D);
        Host.Run(3.1f);
        Assert.True(Find("Speed1").activeSelf);
        Host.Run(0.5f, KeyCode.A);
        Host.Run(0.02f);
        Assert.Equal(-7.5f, Player.transform.position.x, 3);
        Host.Run(1, KeyCode.D);
        Host.Run(0.5f, KeyCode.A);
        Host.Run(3);
        Assert.True(Find("Speed2").activeSelf);
        Assert.True(Player.GetComponent<PlayerBuffs>().GetSpeedActivated());
        Host.Run(5);
        Assert.False(Find("Speed2").activeSelf);
        Assert.True(Find("Speed1").activeSelf);
        Host.Run(5);
        Assert.False(Find("Speed1").activeSelf);
        Assert.False(Find("Armor").activeSelf);
        Host.Run(5);
        Assert.True(Find("Armor").activeSelf);
    }

    [Fact]
    public void AWindowWithSomeMovingGivesNoArmor()
    {
        Load(1);
        Host.Run(1, KeyCode.D);
        Host.Run(4.1f);
        Assert.False(Find("Armor").activeSelf);
        Assert.False(Find("Speed1").activeSelf);
    }

    [Fact]
    public void ManyShotsCutTheDelayAndFewerStepBack()
    {
        Load(1);
        for (int i = 0; i < 7; i++)
        {
            Assert.True(Fires());
            Host.Run(0.5f);
        }
        Host.Run(1.3f);
        Assert.True(Fires());
        Assert.False(Fires());
        Host.Run(0.2f);
        for (int i = 0; i < 9; i++)
        {
            Assert.True(Fires());
            Host.Run(0.2f);
        }
        Host.Run(2.6f);
        Assert.True(Fires());
        Assert.True(Fires());
        Host.Run(5);
        Assert.True(Fires());
        Assert.False(Fires());
        Host.Run(5);
        Assert.True(Fires());
        Host.Run(0.3f);
        Assert.False(Fires());
    }

    [Fact]
    public void HitsCostLifeOrShieldAndTheShipDiesAt100()
    {
        Load(1);
        PlayerLife life = Player.GetComponent<PlayerLife>();
        Host.Run(5.1f);
        Assert.True(Find("Armor").activeSelf);
        Hit("Enemy Shoot");
        Assert.Equal(0, Count("Enemy Shoot"));
        Assert.Equal(40, life.GetShieldLife());
        Hit("Enemy");
        Assert.Equal(20, life.GetShieldLife());
        Hit("Enemy Shoot");
        Hit("Enemy Shoot");
        Assert.False(Find("Armor").activeSelf);
        Assert.Equal(GAMEDESIGN.PLAYER_SHIELD, life.GetShieldLife());
        for (int i = 0; i < 4; i++)
        {
            Hit("Enemy");
        }
        Hit("Enemy Shoot");
        Assert.NotNull(Player);
        Hit("Enemy Shoot");
        Assert.Null(Player);
    }

    [Fact]
    public void MusicFollowsTheBuffsAndKeepsItsTime()
    {
        Load(1);
        AudioSource music = Find("Jukebox").GetComponent<AudioSource>();
        Host.Run(0.1f);
        Assert.Equal("normal", music.clip.name);
        Host.Run(5);
        Assert.Equal("slow", music.clip.name);
        // The expected 5.1 s is the whole time run so far, 0.1 + 5, so the switch to the slow clip
        // did not reset the playback time.
        Assert.Equal(5.1f, music.time, 1);
        Host.Run(2, KeyCode.D);
        Host.Run(3);
        Assert.Equal("normal", music.clip.name);
        Host.Run(0.5f, KeyCode.W);
        Host.Run(1, KeyCode.S);
        Host.Run(0.5f, KeyCode.W);
        Host.Run(3);
        Assert.Equal("fast", music.clip.name);
        // 15.1 s is again the whole run: 0.1 + 5 + 2 + 3 + 0.5 + 1 + 0.5 + 3.
        Assert.Equal(15.1f, music.time, 1);
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void ShotsFlyAt20AndStopAtLimits()
    {
        Load(0);
        GameObject enemyShot = Put("Enemy Shoot", new Vector3(0, 0, 0));
        enemyShot.AddComponent<Rigidbody2D>();
        enemyShot.AddComponent<Shoot>();
        GameObject playerShot = Put("Player Shoot", new Vector3(0, 5, 0));
        playerShot.AddComponent<Rigidbody2D>();
        playerShot.AddComponent<Shoot>().IsPlayer = true;
        // This box spans x from -25.5 to -24.5 and y from -2 to 2. The enemy shot's path at y = 0
        // crosses it, and the player shot's path at y = 5 does not.
        Put("Limits", new Vector3(-25, 0, 0)).GetComponent<Collider2D>().size = new Vector2(1, 4);
        Host.Run(0.1f);
        // Running 0.1 s first lets Start run before positions are read. The next 1 s is 50 frames,
        // so a speed of 20 moves each shot 20 units.
        float enemyX = enemyShot.transform.position.x, playerX = playerShot.transform.position.x;
        Host.Run(1);
        Assert.Equal(enemyX - 20, enemyShot.transform.position.x, 3);
        Assert.Equal(playerX + 20, playerShot.transform.position.x, 3);
        Host.Run(0.5f);
        Assert.Null(Find("Enemy Shoot"));
        Assert.NotNull(Find("Player Shoot"));
    }

    [Fact]
    public void BulletMovesRightAndIsGoneAfter2s()
    {
        Load(0);
        GameObject bullet = new GameObject("Bullet");
        bullet.AddComponent<BulletMovement>().speed = 3;
        Host.Run(1);
        // A new object starts at the origin, so 1 s at speed 3 ends at x = 3.
        Assert.Equal(3, bullet.transform.position.x, 3);
        Host.Run(0.9f);
        Assert.NotNull(Find("Bullet"));
        Host.Run(0.2f);
        // The bullet is still there at 1.9 s and gone by 2.1 s, which brackets the two-second
        // lifetime.
        Assert.Null(Find("Bullet"));
    }

    [Fact]
    public void LimitsDestroyOnlyShots()
    {
        Load(0);
        Put("Limits", new Vector3(0, 0, 0), true).AddComponent<Limits>();
        Put("Player Shoot", new Vector3(0, 0, 0));
        Put("Enemy Shoot", new Vector3(0, 0, 0));
        Put("Enemy", new Vector3(0, 0, 0));
        // One frame is enough because all four boxes overlap at the origin when Touch runs.
        Host.Frame();
        Assert.Equal(0, Count("Player Shoot") + Count("Enemy Shoot"));
        Assert.Equal(1, Count("Enemy"));
    }

    [Fact]
    public void BossArmorIsCheckedOnceHPIsGone()
    {
        Load(1);
        BossArmorManager boss = Find("Boss").GetComponent<BossArmorManager>();
        Host.Frame();
        Assert.Equal(GAMEDESIGN.BOSS_HP, boss.boss_HP);
        boss.boss_HP = 1;
        Host.Frame();
        Assert.False(boss.checkArmor);
        boss.boss_HP = 0;
        Host.Frame();
        Assert.True(boss.checkArmor);
    }
}
