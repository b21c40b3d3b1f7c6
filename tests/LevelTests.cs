/*
 * Checks the level flow built on GameController's static state. This covers the enemy count set
 * from the scene name, kills that lower it, the clear and fail panels, the HUD, and the pause
 * menus on GameController and navigator. It also covers GunManager's weapon button, the area-clear
 * scripts, the level-complete screen and the padlock that reads saved progress. Tests build a
 * level with Level and drive it with frames, clicks and direct calls. They read back panels,
 * PlayerPrefs, Time.timeScale, the loaded level and Engine's drawn lines. Static fields such as
 * enemykilled, playerHealth and isPause keep their values from one Level call to the next.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Level rules and menus: GameController, navigator, GunManager and the level screens.</summary>
public class LevelTests : SceneTest
{
    /// <summary>An enemy with its Health, death sound and flame, under the level's camera.</summary>
    static Health Enemy()
    {
        var enemy = Make("Enemy", tag: "Enemy");
        enemy.AddComponent<Animation>();
        var health = enemy.AddComponent<Health>();
        // The death sound and flame are plain objects, so death shows as the sound object turning
        // active and a flame clone appearing.
        health.Deathsound = Make("Death sound");
        health.flame = Make("flame");
        health.flamePos = enemy.transform;
        return health;
    }

    [Fact]
    public void LevelStartHidesPanelsAndCountsEnemiesFromTheSceneName()
    {
        // level 3 maps to a count of 8, and every panel but the tck canvas starts hidden.
        var controller = Level("level 3");

        Assert.False(controller.PausePanel.activeSelf);
        Assert.True(controller.tck_canvas.activeSelf);
        Assert.False(controller.Level_clr.activeSelf);
        Assert.False(controller.Level_fail.activeSelf);
        Assert.Equal(100f, GameController.playerHealth);
        Assert.Equal(8, GameController.enemykilled);

        // A scene outside the table leaves the count as it was.
        Level("bonus");
        // The 8 survives because enemykilled is static and the new scene name sets nothing.
        Assert.Equal(8, GameController.enemykilled);
    }

    [Fact]
    public void EachKillDropsTheCountOnceAndADeadEnemyIsNotKilledTwice()
    {
        // level 1 starts the count at 5, as the HUD test's label also shows.
        Level("level 1");
        var health = Enemy();
        var other = Enemy();
        Engine.Frame();

        // Two kills in one frame, as one shotgun blast makes, count twice.
        health.Damage(100f);
        other.Damage(100f);
        Engine.Frame();
        // 5 minus the two kills leaves 3.
        Assert.Equal(3, GameController.enemykilled);

        // Another lethal hit on the already dead enemy leaves 3, so each enemy counts once.
        health.Damage(100f);
        Engine.Frame();
        Assert.Equal(3, GameController.enemykilled);
    }

    [Fact]
    public void BodyPartHitCostsItsDamageAndAtZeroTheEnemyBurnsAndIsGone()
    {
        Level("level 1");
        var health = Enemy();
        var head = Make("Head").AddComponent<BodyPartHit>();
        head.RootObject = health.transform;
        // Health starts at 100, so one 40 hit leaves 60; two more take it to 20 and then -20.
        head.DamageLevel = 40f;
        Engine.Frame();

        head.Hit();
        Assert.Equal(60f, health.HealthLeft);
        Assert.False(health.Deathsound.activeSelf);
        Assert.Null(GameObject.Find("flame (Clone)"));

        head.Hit();
        head.Hit();
        // Death shows at once, but the enemy object lasts until the frame runs, since a Unity
        // Destroy takes effect after the frame.
        Assert.True(health.Deathsound.activeSelf);
        Assert.NotNull(GameObject.Find("flame (Clone)"));
        Assert.True(health.gameObject);
        Engine.Frame();
        Assert.False(health.gameObject);
    }

    [Fact]
    public void LevelClearShowsThePanelSavesTheLevelAndSetsAddsOnce()
    {
        var controller = Level("level 2");
        // One enemy left and the enemykill pref at 1 take the count to 0 on the next frame.
        GameController.enemykilled = 1;
        PlayerPrefs.SetInt("enemykill", 1);
        Engine.Frame();

        Assert.Equal(0, GameController.enemykilled);
        Assert.True(controller.Level_clr.activeSelf);
        Assert.False(controller.tck_canvas.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("adds"));

        // Clearing adds and running another frame shows the clear sets it once rather than every
        // frame.
        PlayerPrefs.SetInt("adds", 0);
        Engine.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("adds"));
        Assert.Equal(1, PlayerPrefs.GetInt("level2"));
        // Progress is saved as level2 = 1 and also written to playerprefs.txt.
        Assert.Contains("level2=1", File.ReadAllLines("playerprefs.txt"));
    }

    [Fact]
    public void LevelFailShowsThePanelStopsTimeAndSetsAddsOnce()
    {
        var controller = Level("level 1");
        GameController.playerHealth = 0f;
        Engine.Frame();

        Assert.True(controller.Level_fail.activeSelf);
        Assert.False(controller.tck_canvas.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("adds"));

        // As with the clear, adds is set only once after a fail.
        PlayerPrefs.SetInt("adds", 0);
        Engine.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("adds"));
    }

    [Fact]
    public void HudDrawsHealthAndEnemiesLeftAndThePauseButtonPauses()
    {
        var controller = Level("level 1");
        // clockFG is named so its draw can be found in Engine.Drawn.
        controller.clockFG = new Texture { name = "clockFG" };
        Engine.Frame();
        // The label shows 5 enemies left in level 1, and the clock bar is 341.5 wide at full
        // health.
        Assert.Contains("Label 5 (168, 96, 1200, 900)", Engine.Drawn);
        Assert.Contains("DrawTexture clockFG (105, 56.9, 341.5, -32.3)", Engine.Drawn);

        // At 50 health the bar narrows to 172.5, and the click at (10, 10) misses the pause
        // button.
        GameController.playerHealth = 50f;
        Engine.Click(10f, 10f);
        Engine.Frame();
        Assert.Contains("DrawTexture clockFG (105, 56.9, 172.5, -32.3)", Engine.Drawn);
        Assert.False(GameController.isPause);

        // The click at (750, 100) hits the pause button. It shows the pause panel, hides the tck
        // canvas, stops time and disables the level's AudioSource.
        Engine.Click(750f, 100f);
        Engine.Frame();
        Assert.True(GameController.isPause);
        Assert.True(controller.PausePanel.activeSelf);
        Assert.False(controller.tck_canvas.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(controller.GetComponent<AudioSource>().enabled);

        // While paused, the HUD draws no labels.
        Engine.Frame();
        Assert.DoesNotContain(Engine.Drawn, line => line.StartsWith("Label"));
    }

    [Fact]
    public void PauseMenuOnGameControllerResumesRestartsGoesHomeAndNext()
    {
        var controller = Level("level 4");
        // isPause is set and a frame run, so OnResume has a paused state to undo.
        GameController.isPause = true;
        Engine.Frame();
        controller.OnResume();
        Engine.Frame();
        Assert.False(GameController.isPause);
        Assert.False(controller.PausePanel.activeSelf);
        Assert.True(controller.tck_canvas.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(controller.GetComponent<AudioSource>().enabled);

        // Restart reloads scene index 1, and the old controller is destroyed with it.
        controller.OnRestart();
        Engine.Frame();
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(controller);

        // The volume is lowered first to show that OnMain restores it to 1 while loading scene 0.
        AudioListener.volume = 0.2f;
        // A new level is built because the restart destroyed the previous controller.
        Level("level 4").OnMain();
        Engine.Frame();
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1f, AudioListener.volume);

        Level("level 4").OnNext();
        Engine.Frame();
        Assert.Equal("next", Application.loadedLevelName);
    }

    [Fact]
    public void PauseMenuOnNavigatorHidesThePanelResumesRestartsAndGoesHome()
    {
        Level("level 1");
        var menu = Make("Menu");
        // The AudioSource starts disabled, so resume can be seen enabling it.
        menu.AddComponent<AudioSource>().enabled = false;
        var navigator = menu.AddComponent<navigator>();
        navigator.PausePanel = Make("Pause menu");
        Engine.Frame();
        // The navigator hides its pause panel when it starts.
        Assert.False(navigator.PausePanel.activeSelf);

        navigator.PausePanel.SetActive(true);
        GameController.isPause = true;
        Time.timeScale = 0f;
        navigator.OnResume();
        Assert.False(navigator.PausePanel.activeSelf);
        Assert.False(GameController.isPause);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(menu.GetComponent<AudioSource>().enabled);

        Time.timeScale = 0f;
        // Restart also sets time back to 1, and the navigator goes with the old scene.
        navigator.OnRestart();
        Engine.Frame();
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(navigator);
        Assert.Equal(1f, Time.timeScale);

        AudioListener.volume = 0.2f;
        navigator.OnMain();
        Engine.Frame();
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void WeaponButtonCyclesTheGunsAndShowsOnlyTheCurrentOne()
    {
        // The guns are listed in the order that index 0, 1 and 2 select them.
        var guns = new[] { "M4Gun", "SG_rifle", "TT" }.Select(name => Make(name)).ToArray();
        var manager = Make("GunManager").AddComponent<GunManager>();
        manager.M4Gun = guns[0];
        manager.SG_rifle = guns[1];
        manager.TT = guns[2];

        // Each pass checks that only the current gun is active, then clicks the weapon button at
        // (720, 320). From 2 the index wraps to 0.
        foreach (var current in new[] { 0, 1, 2, 0 })
        {
            Engine.Frame();
            Assert.Equal(new[] { 0, 1, 2 }.Select(i => i == current), guns.Select(g => g.activeSelf));
            Engine.Click(720f, 320f);
            Engine.Frame();
        }

        // An index outside 0 to 2 shows no gun change and no button.
        GunManager.index = 5;
        Engine.Frame();
        // guns[0] is still active from the last pass, since an index of 5 changes nothing.
        Assert.True(guns[0].activeSelf);
        Assert.DoesNotContain(Engine.Drawn, line => line.StartsWith("Button"));
    }

    [Fact]
    public void AreaClearShowsTheLevelPanelOnceTheEnemiesAreDestroyed()
    {
        // Level6_clear shares Enemy1, Gun and Controls with Level1_clear but has only Enemy1 set.
        var level1 = Make("Level 1 clear").AddComponent<Level1_clear>();
        var level6 = Make("Level 6 clear").AddComponent<Level6_clear>();
        level1.level = Make("Level 1 panel");
        level6.level = Make("Level 6 panel");
        level1.Gun = level6.Gun = Make("Gun");
        level1.Controls_Freak = level6.Controls_Freak = Make("Controls");
        level1.Enemy1 = level6.Enemy1 = Make("Enemy 1");
        level1.Enemy2 = Make("Enemy 2");
        level1.Enemy3 = Make("Enemy 3");
        Engine.Frame();
        Assert.False(level1.level.activeSelf);

        // With one of three enemies left, a second of frames shows no panel, and the gun stays.
        Object.Destroy(level1.Enemy1);
        Object.Destroy(level1.Enemy2);
        Engine.Run(1f);
        Assert.False(level1.level.activeSelf);
        Assert.True(level1.Gun.activeSelf);

        Object.Destroy(level1.Enemy3);
        // The panel comes between 0.7 and 0.9 seconds after the last enemy goes, and then hides
        // the gun and the controls.
        Engine.Run(0.7f);
        Assert.False(level1.level.activeSelf);
        Engine.Run(0.2f);
        Assert.True(level1.level.activeSelf);
        Assert.False(level1.Gun.activeSelf);
        Assert.False(level1.Controls_Freak.activeSelf);
        // Level6's panel is shown too, its only set enemy being gone.
        Assert.True(level6.level.activeSelf);
    }

    [Fact]
    public void LevelCompleteScreenFlagsAdsSavesProgressStopsTimeAndHasThreeButtons()
    {
        lvl_script Screen()
        {
            // Fourteen scenes, named scene 0 to scene 13, with scene 5 loaded before the screen
            // starts.
            Engine.Scenes = Enumerable.Range(0, 14).Select(i => "scene " + i).ToArray();
            UnityEngine.SceneManagement.SceneManager.LoadScene(5);
            Engine.Frame();
            var screen = Make("Level complete").AddComponent<lvl_script>();
            screen.guiSkin = new GUISkin { customStyles = new GUIStyle[7] };
            Engine.Frame();
            return screen;
        }

        Screen();
        // level_ads is flagged, and LevelsCompleted1 is saved as 4, one below the loaded index 5.
        Assert.Equal(1, PlayerPrefs.GetInt("level_ads"));
        Assert.Equal(4, PlayerPrefs.GetInt("LevelsCompleted1"));
        // Clearing level_ads and running a frame shows it is set once, while time stays stopped.
        PlayerPrefs.SetInt("level_ads", 0);
        Engine.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("level_ads"));
        Assert.Equal(0f, Time.timeScale);

        var output = new StringWriter();
        var console = System.Console.Out;
        // Console output is captured because the click at (400, 380) shows up only as an OpenURL
        // line written there.
        System.Console.SetOut(output);
        Engine.Click(400f, 380f);
        Engine.Frame();
        System.Console.SetOut(console);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.game", output.ToString());

        // The button at (400, 280) loads scene 13, the last of the 14, and restarts time.
        Engine.Click(400f, 280f);
        Engine.Frame();
        Assert.Equal(13, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);

        // A new screen is built because the last click loaded another scene. The button at (400,
        // 490) loads scene 0.
        Screen();
        Engine.Click(400f, 490f);
        Engine.Frame();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void PadlockShowsWhileItsLevelIsNotSaved()
    {
        // The padlock's own name, level3, is the PlayerPrefs key it reads.
        var padlock = Make("level3");
        padlock.AddComponent<lock_img>();
        Engine.Frame();
        Assert.True(padlock.activeSelf);

        PlayerPrefs.SetInt("level3", 1);
        Engine.Frame();
        Assert.False(padlock.activeSelf);
    }
}
