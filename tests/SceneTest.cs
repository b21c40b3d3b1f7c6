using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty engine and builds the objects its scene would hold.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Clear();
        PlayerPrefs.DeleteAll();
    }

    protected static GameObject Make(string name, float x = 0f, float z = 0f, string tag = "Untagged", bool box = false)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, 0f, z);
        if (box) go.AddComponent<BoxCollider>();
        return go;
    }

    protected static AnimationClip Clip(string name) => new AnimationClip { name = name };

    protected static GameObject Player(float x = 0f, float z = 0f) => Make("Player", x, z, "Player", box: true);

    /// <summary>The enemy's pistol, firing its flame from the enemy itself.</summary>
    protected static FireEnemyPistol Pistol(GameObject enemy)
    {
        var pistol = enemy.AddComponent<FireEnemyPistol>();
        pistol.flame = Make("flame");
        pistol.flamePos = enemy.transform;
        return pistol;
    }

    /// <summary>Loads a scene of that name, then the main camera with GameController and the four panels it finds.</summary>
    protected static GameController Level(string scene)
    {
        Engine.Scenes = new[] { "menu", scene, "next" };
        Engine.SceneLoaded = null;
        SceneManager.LoadScene(1);
        Engine.Frame();
        foreach (var panel in new[] { "Pause_Panel", "_TCKCanvas", "Level_clr", "Level_fail" }) Make(panel);
        var camera = Make("Main Camera", tag: "MainCamera");
        camera.AddComponent<AudioSource>();
        var controller = camera.AddComponent<GameController>();
        controller.guiSkin = new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle() } };
        Engine.Frame();
        return controller;
    }
}
