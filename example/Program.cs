// The start: plays level 1 on the engine stand-in. It does the engine's and the scene's part in code
// (the scene as its file would hold it), plays as a player would, and prints what happens.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    /// <summary>
    /// Main aims with this value and each enemy gets it as enemyActivationDistance, so the player
    /// shoots only enemies within 12 units.
    /// </summary>
    const int ActivationDistance = 12;
    /// <summary>
    /// BuildLevel sets these when Engine.SceneLoaded fires, so they are empty until the first frame
    /// has loaded the scene.
    /// </summary>
    static GameController controller;
    static GameObject player;
    static GameObject[] panels, guns;
    static BodyPartHit[] enemies;

    static void Main()
    {
        Engine.Scenes = new[] { "menu", "level 1", "level 2" };
        // This must be set before the first frame, because the queued load calls it at the end of
        // that frame.
        Engine.SceneLoaded = BuildLevel;
        SceneManager.LoadScene(1);
        Engine.Frame(); // the scene loads at the end of this frame
        Engine.Frame(); // and its scripts start in this one

        // firing holds the FireEnemyPistol.enabled value last reported for each enemy, and alive
        // says whether its loss is still unreported, so each change prints once.
        var firing = new bool[enemies.Length];
        var alive = enemies.Select(e => true).ToArray();
        bool switched = false;
        float nextReport = 0f;
        // The loop ends when Level_clr (panels[2]) shows, when the player's health reaches 0, or
        // after 7200 frames, which is 120 s at 60 frames a second.
        for (int frame = 0; !panels[2].activeSelf && GameController.playerHealth > 0 && frame < 60 * 120; frame++)
        {
            // A destroyed enemy tests false through the Object bool conversion and is skipped, and
            // FirstOrDefault picks the lowest-numbered enemy in range.
            var target = enemies.FirstOrDefault(e => e && Vector3.Distance(e.transform.position, player.transform.position) <= ActivationDistance);
            // The player walks 4 units a second along z only while no enemy is in range. Enemy 1
            // at (−3, 0, 15) comes within 12 units at z ≈ 3.4, since √(9 + 11.6²) ≈ 12, which is
            // about 0.85 s in.
            if (target == null)
                player.transform.position += Vector3.forward * (4f / 60f);
            else if (frame % 30 == 0)
            {
                // The player fires one shot every 30 loop frames and stands still between shots.
                target.Hit();
                Say($"the player shoots {target.gameObject.name}: health {target.GetComponent<Health>().HealthLeft}");
            }
            if (!switched && Time.time >= 2f)
            {
                // This happens once, when game time reaches 2 s. On the stub's 800×600 screen it
                // clicks (720, 324), and the next Frame hands the click to that frame's OnGUI
                // pass.
                Engine.Click(Screen.width * 0.9f, Screen.height * 0.54f);
                switched = true;
                Say("the player presses the weapon button");
            }

            Engine.Frame();

            // These checks run after the frame, so they see the destroys and enable changes made
            // during it. A destroyed enemy keeps its name, so the name can still be printed.
            for (int i = 0; i < enemies.Length; i++)
                if (alive[i] && !enemies[i])
                {
                    alive[i] = false;
                    Say($"{enemies[i].gameObject.name} is gone");
                }
                else if (enemies[i] && enemies[i].GetComponent<FireEnemyPistol>().enabled != firing[i])
                {
                    firing[i] = !firing[i];
                    Say($"{enemies[i].gameObject.name} {(firing[i] ? "opens fire" : "holds fire")}");
                }
            // nextReport steps by exactly 1, so a status line prints on the first frame at or past
            // 0 s, 1 s, 2 s and so on.
            if (Time.time >= nextReport)
            {
                Say(Status());
                nextReport += 1f;
            }
        }
        // These 30 more frames (0.5 s) let calls and destroys still pending when the loop stops
        // run before the final report.
        Engine.Run(0.5f);
        Say(Status());
        // GetInt gives 0 when level1 was never set.
        Say($"Level_clr shows: {panels[2].activeSelf}; PlayerPrefs level1 = {PlayerPrefs.GetInt("level1")}");

        // Any scene load queued here takes effect at the end of the first of the next six frames.
        // That load destroys every object and calls BuildLevel again with the new index.
        controller.OnNext();
        Engine.Run(0.1f);
        Say($"scene \"{Application.loadedLevelName}\" is loaded and counts {GameController.enemykilled} enemies to kill");
    }

    /// <summary>
    /// Every line starts with game time in five characters with two decimals, such as " 2.00s".
    /// </summary>
    static void Say(string text) => Console.WriteLine($"{Time.time,5:0.00}s  {text}");

    static string Status()
    {
        // This takes the text of the first Label drawn in the last OnGUI pass, up to its first
        // space, as the enemies-left count, or "-" when no label was drawn.
        var left = Engine.Drawn.FirstOrDefault(line => line.StartsWith("Label "))?.Split(' ')[1] ?? "-";
        return $"health {GameController.playerHealth:0.0}, enemies left {left}, gun {string.Join(",", guns.Where(g => g.activeSelf).Select(g => g.name))}, "
            + $"panels {string.Join(",", panels.Where(p => p.activeSelf).Select(p => p.name))}";
    }

    /// <summary>
    /// An empty texture whose name keeps the lines in Engine.Drawn readable.
    /// </summary>
    static Texture Blank(string name) => new Texture { name = name };

    /// <summary>A level scene: camera, panels, player, guns, blood overlay and five enemies.</summary>
    static void BuildLevel(int buildIndex)
    {
        // The order matters, because Main watches panels[2], Level_clr, to tell that the level is
        // cleared.
        panels = new[] { "Pause_Panel", "_TCKCanvas", "Level_clr", "Level_fail" }.Select(name => new GameObject(name)).ToArray();

        // The camera carries the GameController with an AudioSource beside it.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<AudioSource>();
        controller = camera.AddComponent<GameController>();
        controller.guiSkin = new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle() } };
        controller.clockBG = Blank("clockBG");
        controller.clockFG = Blank("clockFG");
        controller.enemyleftBG = Blank("enemyleftBG");
        controller.health_icon = Blank("health_icon");
        controller.xwidth = controller.ywidth = 1f;

        player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<BoxCollider>().size = new Vector3(1f, 2f, 1f);

        var gunManager = new GameObject("GunManager").AddComponent<GunManager>();
        guns = new[] { "M4Gun", "SG_rifle", "TT" }.Select(name => new GameObject(name)).ToArray();
        gunManager.M4Gun = guns[0];
        gunManager.SG_rifle = guns[1];
        gunManager.TT = guns[2];
        gunManager.weapon1 = Blank("weapon1");
        gunManager.weapon2 = Blank("weapon2");
        gunManager.weapon3 = Blank("weapon3");

        new GameObject("Blood").AddComponent<blooood>().Blood = Blank("Blood");

        var flame = new GameObject("flame");
        // All five enemies share the one flame object.
        enemies = Enumerable.Range(1, 5).Select(i => Enemy(i, flame)).ToArray();
    }

    static BodyPartHit Enemy(int number, GameObject flame)
    {
        // Each enemy gets its own tag, EnemyS1 to EnemyS5.
        var enemy = new GameObject("Enemy " + number) { tag = "EnemyS" + number };
        // Odd-numbered enemies stand at x = −3 and even-numbered ones at x = 3, 15 units apart
        // along z: enemy 1 at (−3, 0, 15), enemy 2 at (3, 0, 30), up to enemy 5 at (−3, 0, 75).
        enemy.transform.position = new Vector3(number % 2 == 0 ? 3f : -3f, 0f, 15f * number);
        enemy.AddComponent<BoxCollider>().size = new Vector3(1f, 2f, 1f);
        enemy.AddComponent<Animation>();

        var health = enemy.AddComponent<Health>();
        health.flame = flame;
        health.flamePos = enemy.transform;
        health.Deathsound = new GameObject("Death sound " + number);

        var hit = enemy.AddComponent<BodyPartHit>();
        hit.RootObject = enemy.transform;
        hit.DamageLevel = 25f;

        var activation = enemy.AddComponent<EnemyActivation>();
        activation.enemy = enemy.transform;
        activation.enemyActivationDistance = ActivationDistance;

        var check = enemy.AddComponent<EnemyCheck>();
        check.Model = enemy.transform;
        check.Idle = new AnimationClip { name = "Idle" };

        var pistol = enemy.AddComponent<FireEnemyPistol>();
        pistol.flame = flame;
        pistol.flamePos = enemy.transform;
        // Main keeps the BodyPartHit as the enemy's handle, both to shoot it and to see whether it
        // was destroyed.
        return hit;
    }
}
