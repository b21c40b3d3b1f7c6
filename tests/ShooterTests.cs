/*
 * Exercises three enemy gun scripts and the blood overlay by building bare scenes and advancing
 * the engine frame by frame or for set times. Health and the blood flags are static fields, so
 * each test sets the ones it reads before it starts. A hit is measured as a drop from 100. A wall
 * placed between enemy and player must stop further hits.
 */
using UnityEngine;
using Xunit;

/// <summary>The enemies' guns and the blood overlay they raise.</summary>
public class ShooterTests : SceneTest
{
    /// <summary>
    /// Stops at the first frame where health leaves exactly 100, so the next assertion sees the
    /// cost of the first hit alone; the 120-frame cap lets a missing hit fail that assertion
    /// instead of looping forever.
    /// </summary>
    static void FrameUntilHealthDrops()
    {
        for (int i = 0; i < 120 && GameController.playerHealth == 100f; i++) Engine.Frame();
    }

    [Fact]
    public void EnemyPistolTurnsToThePlayerAfterOneSecondAndEachHitCostsATenth()
    {
        // The enemy at the origin faces -z, away from this player ten units along +z.
        Player(z: 10f);
        var enemy = Make("Enemy", box: true);
        enemy.transform.rotation = Quaternion.AngleAxis(180f, Vector3.up);
        Pistol(enemy);
        GameController.playerHealth = 100f;
        Engine.Run(0.9f);
        Assert.Equal(100f, GameController.playerHealth);
        Assert.True(enemy.transform.forward.z < -0.99f);

        // The first hit takes health from 100 to 99.9 and raises the blood flag.
        FrameUntilHealthDrops();
        Assert.Equal(99.9f, GameController.playerHealth, 3);
        Assert.True(FireEnemyPistol.isDrawBloodTexture);
        Engine.Run(1f);
        Assert.True(enemy.transform.forward.z > 0.99f);

        // At z 5 the wall sits on the line from enemy to player.
        Make("Wall", z: 5f, box: true);
        float health = GameController.playerHealth;
        Engine.Run(0.1f);
        Assert.Equal(health, GameController.playerHealth);
        Assert.False(FireEnemyPistol.isDrawBloodTexture);
    }

    [Fact]
    public void PatrollingPistolFiresAfterOneSecondPlaysFiringAndRunsToItsTarget()
    {
        var player = Player(z: 10f);
        var enemy = Make("Enemy", box: true);
        var animation = enemy.AddComponent<Animation>();
        enemy.AddComponent<Rigidbody>();
        var pistol = enemy.AddComponent<FireEnemyPistolPatrol>();
        pistol.Model = pistol.flamePos = enemy.transform;
        pistol.flame = Make("flame");
        pistol.checkHitByEnemy = pistol.target = player.transform;
        pistol.Idle = Clip("Idle");
        pistol.Firing = Clip("Firing");
        GameController.playerHealth = 100f;
        Engine.Run(0.9f);
        Assert.Equal(100f, GameController.playerHealth);
        Assert.True(animation.IsPlaying("Idle"));

        // Here the first hit costs 0.3, 100 to 99.7, before the enemy has moved.
        FrameUntilHealthDrops();
        Assert.Equal(99.7f, GameController.playerHealth, 3);
        Assert.True(animation.IsPlaying("Firing"));
        Assert.Equal(0f, enemy.transform.position.z);
        Engine.Run(0.5f);
        Assert.InRange(enemy.transform.position.z, 1f, 2f);
    }

    [Fact]
    public void ExtraFiresEveryFrameAndTurnsToThePlayerAfterOneSecond()
    {
        var player = Player(z: 10f);
        var enemy = Make("Enemy", box: true);
        // A 90 degree turn about up points it along +x, yet it hits from the first half second,
        // before facing the player.
        enemy.transform.rotation = Quaternion.AngleAxis(90f, Vector3.up);
        var extra = enemy.AddComponent<Extra>();
        extra.checkHitByEnemy = player.transform;
        extra.flame = Make("flame");
        extra.flamePos = enemy.transform;
        GameController.playerHealth = 100f;
        Engine.Run(0.5f);
        Assert.Equal(70f, GameController.playerHealth);
        Assert.True(Extra.isDrawBloodTexture);
        Assert.True(enemy.transform.forward.x > 0.99f);

        Engine.Run(1f);
        Assert.True(enemy.transform.forward.z > 0.99f);

        Make("Wall", z: 5f, box: true);
        Engine.Frame();
        Assert.False(Extra.isDrawBloodTexture);
        // Health falls 30 per half second: 70 after 0.5 seconds, 10 after 1.5, and the frame with
        // the wall takes nothing.
        Assert.Equal(10f, GameController.playerHealth);
    }

    [Fact]
    public void BloodOverlayIsDrawnWhileTheFlagIsOnAndClearedLater()
    {
        // Drawn over the full 800 by 600 screen only while the flag is on; the flag is cleared
        // between 0.7 and 0.8 seconds later.
        Make("Blood").AddComponent<blooood>().Blood = new Texture { name = "Blood" };
        FireEnemyPistol.isDrawBloodTexture = false;
        Engine.Frame();
        Assert.Empty(Engine.Drawn);

        FireEnemyPistol.isDrawBloodTexture = true;
        Engine.Run(0.7f);
        Assert.Equal(new[] { "DrawTexture Blood (0, 0, 800, 600)" }, Engine.Drawn);
        Engine.Run(0.1f);
        Assert.False(FireEnemyPistol.isDrawBloodTexture);
        Assert.Empty(Engine.Drawn);
    }
}
