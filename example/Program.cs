// Example start: does the engine's part for the scripts in src/ on the UnityEngine stand-in. It registers the
// two scenes, built in code as the engine would load them from its build settings, loads the menu and plays
// lines read from standard input: "click NAME" or "SECONDS [KEY ...]".
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the two scenes in code and files each builder under its build index. A LoadLevel request
/// followed by Host.EndOfFrame then clears the live objects and runs the matching builder.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Assigning by index overwrites, so calling Register again, as each test load does, is
        // harmless. An index with no builder makes EndOfFrame throw KeyNotFoundException when that
        // level is loaded.
        Host.scenes[0] = Menu;
        Host.scenes[1] = Game;
    }

    private static void Menu()
    {
        new GameObject("Play").AddComponent<PlayButton>();
    }

    private static void Game()
    {
        GameObject controller = new GameObject("GameController");
        controller.AddComponent<GameController>();
        EnemySpaw enemySpaw = controller.AddComponent<EnemySpaw>();
        // Host.Prefab gives an object outside Host.objects, so the template gets no Start or
        // Update calls and is not found by name or tag searches. Only its Instantiate copies,
        // named Enemy(Clone), live in the scene.
        enemySpaw.Enemy = Box(Host.Prefab("Enemy"), "Enemy", 2, 1, false);
        enemySpaw.SpawPoints = new[] { new Vector3(13, 5, 0), new Vector3(13, 0, 0), new Vector3(13, -5, 0) };
        enemySpaw.MaxEnemys = 10;

        GameObject shot = Box(Host.Prefab("Shot"), "Player Shoot", 0.5f, 0.2f, false);
        shot.AddComponent<Rigidbody2D>();
        // Instantiate copies the Shoot component member by member into each clone, so every fired
        // shot keeps IsPlayer set to true.
        shot.AddComponent<Shoot>().IsPlayer = true;

        // The player's box is a trigger, so each overlap with another box reaches both objects as
        // OnTriggerEnter2D, never as OnCollisionEnter2D.
        GameObject player = Box(new GameObject("Player"), "Player", 2, 1, true);
        player.transform.position = new Vector3(-10, 0, 0);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<PlayerMovement>();
        PlayerShoot playerShoot = player.AddComponent<PlayerShoot>();
        playerShoot.ShootObj = shot;
        // Child reads the player's position, so it must run after the move to (-10, 0, 0). The
        // nose children start at (-8.5, 0, 0) and follow the ship from there.
        playerShoot.ShootPoint = Child(player, "ShootPoint", true);
        player.AddComponent<PlayerLife>();
        PlayerBuffs playerBuffs = player.AddComponent<PlayerBuffs>();
        playerBuffs.Speed1 = Child(player, "Speed1", false);
        playerBuffs.Speed2 = Child(player, "Speed2", false);
        playerBuffs.Armor = Child(player, "Armor", false);
        playerBuffs.Shot = Child(player, "Shot", false);

        GameObject music = new GameObject("Jukebox");
        music.AddComponent<AudioSource>();
        Jukebox jukebox = music.AddComponent<Jukebox>();
        jukebox.musicClipNormal = new AudioClip { name = "normal" };
        jukebox.musicClipSlow = new AudioClip { name = "slow" };
        jukebox.musicClipFast = new AudioClip { name = "fast" };

        // The level's edges, just outside the ship's bounds of ±15 by ±8
        Edge(16, 0, 2, 18);
        // The side walls are 18 tall, spanning y from -9 to 9. The walls below are 34 wide,
        // spanning x from -17 to 17, so together they close the corners.
        Edge(-16, 0, 2, 18);
        Edge(0, 9, 34, 2);
        Edge(0, -9, 34, 2);

        new GameObject("Boss").AddComponent<BossArmorManager>();
    }

    /// <summary>
    /// Adds a box collider and tag to the given object and returns it, so a builder can wrap new
    /// GameObject or Host.Prefab in one expression.
    /// </summary>
    private static GameObject Box(GameObject target, string tag, float width, float height, bool isTrigger)
    {
        Collider2D box = target.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = isTrigger;
        target.tag = tag;
        return target;
    }

    // A child at the ship's nose
    private static GameObject Child(GameObject parent, string name, bool active)
    {
        GameObject child = new GameObject(name);
        child.transform.position = parent.transform.position + new Vector3(1.5f, 0, 0);
        // Position is set before parenting, and the parent setter keeps the world position. The
        // child's stored offset therefore becomes (1.5, 0, 0).
        child.transform.parent = parent.transform;
        // An inactive child gets no Start or Update from the frame loop, and Print skips it until
        // something activates it.
        child.SetActive(active);
        return child;
    }

    private static void Edge(float x, float y, float width, float height)
    {
        GameObject edge = Box(new GameObject("Limits"), "Limits", width, height, true);
        edge.transform.position = new Vector3(x, y, 0);
        edge.AddComponent<Limits>();
    }
}

public static class Program
{
    public static void Main()
    {
        // With the invariant culture, float.Parse reads "0.5" on any machine and printed numbers
        // use a dot.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        // LoadLevel only records the request; the EndOfFrame after it builds the menu before the
        // first listing.
        Application.LoadLevel(0);
        Host.EndOfFrame();
        Print();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // A blank line gives no words, so words[0] throws and the line is reported as
            // unreadable. The same happens for a missing name, an unknown or inactive object, or a
            // bad number or key.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            GameObject clicked = null;
            float seconds = 0;
            KeyCode[] keys = null;
            try
            {
                if (words[0] == "click") clicked = Host.objects.First(o => o.name == words[1] && o.activeSelf);
                else
                {
                    seconds = float.Parse(words[0]);
                    // Key names must match KeyCode members exactly; for example "1 D Space" holds
                    // D and Space for 50 frames.
                    keys = words.Skip(1).Select(Enum.Parse<KeyCode>).ToArray();
                }
            }
            catch (Exception)
            {
                Console.WriteLine("cannot read: " + line);
                continue;
            }

            if (clicked != null)
            {
                // As the UI does on a mouse click
                clicked.SendMessage("OnClick");
                // No frame runs here, so time stays put, but a scene the click asked for is loaded
                // at once.
                Host.EndOfFrame();
            }
            else Host.Run(seconds, keys);
            Print();
        }
    }

    private static void Print()
    {
        // Time.time comes from the frame count, so after 50 frames it prints 1.00.
        Console.WriteLine("t = {0:F2} s, scene {1}", Time.time, Application.loadedLevel);
        foreach (GameObject o in Host.objects.Where(o => o.activeSelf))
        {
            Console.WriteLine("  {0} {1}", o.name, o.transform.position);
            AudioSource source = o.GetComponent<AudioSource>();
            if (source != null && source.isPlaying) Console.WriteLine("    playing {0} at {1:F2} s", source.clip.name, source.time);
        }
    }
}
