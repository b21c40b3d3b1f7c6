/*
 * Checks the props that react only once the player is inside their box triggers. These are the
 * barrel and truck buttons that blow things up, and the spawn points that reveal hidden enemies.
 * Each test places the player outside or inside a trigger and runs a tenth of a second of frames.
 * It then clicks or moves, and checks which objects are active or destroyed.
 */
using UnityEngine;
using Xunit;

/// <summary>Triggers and props: the barrel, the truck and the spawn points.</summary>
public class PropTests : SceneTest
{
    /// <summary>
    /// Makes a box collider at the given x and marks it as a trigger.
    /// </summary>
    static GameObject Trigger(string name, float x = 0f)
    {
        var trigger = Make(name, x, box: true);
        trigger.GetComponent<BoxCollider>().isTrigger = true;
        return trigger;
    }

    [Fact]
    public void BarrelButtonAppearsForThePlayerAndBlowsUpTheBarrelAndThreeEnemies()
    {
        var player = Player(z: -5f);
        var tank = Trigger("Barrel trigger").AddComponent<Tanks_Destroy>();
        tank.guiSkin = new GUISkin { customStyles = new GUIStyle[5] };
        tank.button1 = Make("Button");
        tank.barrel = Make("Barrel");
        tank.explosion = Make("Explosion");
        tank.Enemy1 = Make("Enemy 1", box: true);
        tank.Enemy2 = Make("Enemy 2");
        tank.Enemy3 = Make("Enemy 3");
        // A click on the button's spot while the player is 5 units outside does nothing.
        Engine.Click(400f, 490f);
        Engine.Run(0.1f);
        Assert.False(tank.chck || tank.exp);
        Assert.False(tank.explosion.activeSelf);

        player.transform.position = Vector3.zero;
        Engine.Run(0.1f);
        // Inside the trigger the button is drawn. Clicking it shows the explosion, hides the
        // barrel, and destroys the button and all three enemies.
        Assert.Contains(Engine.Drawn, line => line.StartsWith("Button"));
        Engine.Click(400f, 490f);
        Engine.Frame();
        Assert.True(tank.explosion.activeSelf);
        Assert.False(tank.barrel.activeSelf);
        Assert.False(tank.button1 || tank.Enemy1 || tank.Enemy2 || tank.Enemy3);
    }

    [Fact]
    public void TruckButtonAppearsForThePlayerAndBlowsUpTheTruck()
    {
        Player();
        var truck = Trigger("Truck trigger").AddComponent<Tanks_Destroy1>();
        truck.guiSkin = new GUISkin { customStyles = new GUIStyle[5] };
        truck.button1 = Make("Button");
        truck.truck = Make("Truck");
        truck.explosion = Make("Explosion");
        Engine.Run(0.1f);
        // The player starts inside, so chck is already set.
        Assert.True(truck.chck);
        Assert.False(truck.explosion.activeSelf);

        Engine.Click(400f, 490f);
        Engine.Frame();
        Assert.True(truck.explosion.activeSelf);
        Assert.False(truck.truck || truck.button1);
    }

    [Fact]
    public void SpawnPointsKeepTheirEnemiesHiddenUntilThePlayerEnters()
    {
        var player = Player(z: -5f);
        var one = Trigger("Point").AddComponent<TestPoints>();
        one.Enemy1 = Make("Enemy");
        var three = Trigger("Point of three", 10f).AddComponent<TestPoint3enemy>();
        three.Enemy1 = Make("Enemy 1");
        three.Enemy2 = Make("Enemy 2");
        three.Enemy3 = Make("Enemy 3");
        // A crate with a box collider sits inside the three-enemy trigger, yet it releases no
        // enemies; only the player does.
        Make("Crate", 10f, box: true);
        Engine.Run(0.1f);
        Assert.False(one.Enemy1.activeSelf || three.Enemy1.activeSelf || three.Enemy2.activeSelf || three.Enemy3.activeSelf);

        // At the origin the player is inside only the first point, so only its enemy appears.
        player.transform.position = Vector3.zero;
        Engine.Run(0.1f);
        Assert.True(one.Enemy1.activeSelf);
        Assert.False(three.Enemy1.activeSelf);

        player.transform.position = new Vector3(10f, 0f, 0f);
        Engine.Run(0.1f);
        Assert.True(three.Enemy1.activeSelf && three.Enemy2.activeSelf && three.Enemy3.activeSelf);
    }
}
