/*
 * Checks how the activation scripts raise their static per-tag flags when the player at the origin
 * comes within 10 units. It also checks how the check scripts turn an enemy's pistol, patrol and
 * agent on or off from those flags. Each test runs a first frame so the scripts read the starting
 * distances. It then moves the enemy or the player, runs a frame and asserts the new state. The
 * flags and the StopPatrol pref are static state, read straight after the frames that set them.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// <summary>Activation by distance and the checks that turn firing on from its flags.</summary>
public class ActivationTests : SceneTest
{
    /// <summary>An enemy at z with its Animation and EnemyActivation (10 units), and the player at the origin.</summary>
    static GameObject Enemy(string tag, float z)
    {
        // The player is made first, so distance is measured from the origin; the Animation lets
        // the check tests read which clip is playing.
        Player();
        var enemy = Make("Enemy", z: z, tag: tag, box: true);
        enemy.AddComponent<Animation>();
        var activation = enemy.AddComponent<EnemyActivation>();
        activation.enemy = enemy.transform;
        activation.enemyActivationDistance = 10;
        return enemy;
    }

    /// <summary>
    /// Moves only along z, so z is the distance from the player at the origin, and runs one frame
    /// so the scripts see the move before the caller asserts.
    /// </summary>
    static void MoveTo(GameObject enemy, float z)
    {
        enemy.transform.position = new Vector3(0f, 0f, z);
        Engine.Frame();
    }

    [Fact]
    public void EnemyActivationSetsItsTagsFlagWithinTheDistanceInclusive()
    {
        // EnemyS2 at exactly 10 units must count as in range, while the Boss, only 1 unit away,
        // still leaves ActiveBool off.
        var enemy = Enemy("EnemyS2", 10f);
        Enemy("Boss", 1f);
        Engine.Frame();
        Assert.True(EnemyActivation.ActiveBool2);
        Assert.False(EnemyActivation.ActiveBool);

        // Stepping 0.01 past the distance clears the flag, so it follows the current distance
        // rather than staying set.
        MoveTo(enemy, 10.01f);
        Assert.False(EnemyActivation.ActiveBool2);
    }

    [Fact]
    public void EnemyActivation1SetsItsTagsFlagAndStopPatrolFromEnemy3On()
    {
        Player();
        var first = Make("First", z: 5f, tag: "Enemy1");
        var third = Make("Third", z: 20f, tag: "Enemy3");
        foreach (var enemy in new[] { first, third })
        {
            var activation = enemy.AddComponent<EnemyActivation1>();
            activation.enemy = enemy.transform;
            activation.enemyActivationDistance = 10;
        }
        // The Enemy1 enemy at 5 units raises ActiveBool1 but leaves StopPatrol at 0, so the Enemy1
        // flag alone does not write it; the Enemy3 enemy at 20 stays off.
        Engine.Frame();
        Assert.True(EnemyActivation1.ActiveBool1);
        Assert.False(EnemyActivation1.ActiveBool3);
        Assert.Equal(0, PlayerPrefs.GetInt("StopPatrol"));

        // At exactly 10 units the Enemy3 flag turns on and StopPatrol becomes 1.
        MoveTo(third, 10f);
        Assert.True(EnemyActivation1.ActiveBool3);
        Assert.Equal(1, PlayerPrefs.GetInt("StopPatrol"));
    }

    [Fact]
    public void EnemyCheckFiresWhileTheFlagOfModelsTagIsOn()
    {
        // At 20 units the enemy is out of range, so the check plays Idle and keeps the pistol off.
        var enemy = Enemy("EnemyS4", 20f);
        var check = enemy.AddComponent<EnemyCheck>();
        check.Model = enemy.transform;
        check.Idle = Clip("Idle");
        var pistol = Pistol(enemy);
        Engine.Frame();
        Assert.True(enemy.GetComponent<Animation>().IsPlaying("Idle"));
        Assert.False(pistol.enabled);

        // Firing follows the flag both ways: on at 5 units, off again at 20.
        MoveTo(enemy, 5f);
        Assert.True(pistol.enabled);
        MoveTo(enemy, 20f);
        Assert.False(pistol.enabled);

        // A Model tag outside EnemyS1 to EnemyS12 leaves firing as it was.
        enemy.tag = "Boss";
        // The pistol is forced on first, so a check that still acted would show up as the pistol
        // turning off.
        pistol.enabled = true;
        Engine.Frame();
        Assert.True(pistol.enabled);
    }

    [Fact]
    public void EnemyCheck1StartsFiringOnceActiveAndKeepsFiring()
    {
        var enemy = Enemy("EnemyS1", 20f);
        var check = enemy.AddComponent<EnemyCheck1>();
        check.Model = enemy.transform;
        check.Idle = Clip("Idle");
        var pistol = Pistol(enemy);
        Engine.Frame();
        Assert.False(pistol.enabled);

        MoveTo(enemy, 5f);
        Assert.True(pistol.enabled);
        // Unlike EnemyCheck, leaving range does not turn the pistol off again.
        MoveTo(enemy, 20f);
        Assert.True(pistol.enabled);
    }

    [Fact]
    public void EnemyCheck3SwapsPatrolForFiringAndStopsItsActivation()
    {
        var enemy = Enemy("EnemyS1", 20f);
        // The patrol gets a Rigidbody and an empty waypoint list. The pistol here is
        // FireEnemyPistolPatrol, set up with Model and both clips, rather than the Pistol helper.
        enemy.AddComponent<Rigidbody>();
        var check = enemy.AddComponent<EnemyCheck3>();
        check.Model = enemy.transform;
        check.Idle = Clip("Idle");
        var patrol = enemy.AddComponent<EnemyAIPatrol>();
        patrol.model = enemy.transform;
        patrol.walkAnim = Clip("Walk");
        patrol.Waypoints = new Transform[0];
        var pistol = enemy.AddComponent<FireEnemyPistolPatrol>();
        pistol.Model = enemy.transform;
        pistol.Idle = Clip("Idle");
        pistol.Firing = Clip("Firing");
        Engine.Frame();
        Assert.False(pistol.enabled);
        Assert.True(patrol.enabled);

        // Activation swaps patrol for firing and also disables EnemyActivation, whose per-frame
        // code then no longer runs.
        MoveTo(enemy, 5f);
        Assert.True(pistol.enabled);
        Assert.False(patrol.enabled);
        Assert.False(enemy.GetComponent<EnemyActivation>().enabled);
    }

    [Fact]
    public void EnemyCheck4And5StopPatrolAndAgentAndFireOnActivation()
    {
        var checks = new Action<GameObject>[]
        {
            enemy => { var check = enemy.AddComponent<EnemyCheck4>(); check.Model = enemy.transform; check.Idle = Clip("Idle"); },
            enemy => { var check = enemy.AddComponent<EnemyCheck5>(); check.Model = enemy.transform; check.Idle = Clip("Idle"); },
        };
        foreach (var addCheck in checks)
        {
            // Clear empties the scene before each pass, so the second check shares no enemies or
            // players with the first.
            Engine.Clear();
            var enemy = Enemy("EnemyS1", 20f);
            var agent = enemy.AddComponent<NavMeshAgent>();
            var patrol = enemy.AddComponent<Enemy_Patrol>();
            patrol.walking = Clip("Walk");
            // A single waypoint 5 units to the side at the enemy's own z gives the patrol a target
            // before activation.
            patrol.waypoints = new[] { Make("A", 5f, 20f).transform };
            addCheck(enemy);
            var pistol = Pistol(enemy);
            Engine.Frame();
            Assert.True(patrol.enabled && agent.enabled);
            Assert.False(pistol.enabled);

            MoveTo(enemy, 5f);
            // At 5 units both checks stop the patrol and the agent together and start firing.
            Assert.False(patrol.enabled || agent.enabled);
            Assert.True(pistol.enabled);
        }
    }

    [Fact]
    public void EnemyCheck6FiresOnAClearLineHoldsFireWhenBlockedAndPatrolsOutOfRange()
    {
        // The enemy at the origin pairs EnemyActivation1 on the Enemy1 tag with EnemyCheck6, whose
        // enemyRange is also 10. The player starts 30 units away.
        var player = Player(z: 30f);
        var enemy = Make("Enemy", tag: "Enemy1", box: true);
        enemy.AddComponent<Animation>();
        Make("A", -3f);
        Make("B", 3f);
        var agent = enemy.AddComponent<NavMeshAgent>();
        var patrol = enemy.AddComponent<Enemy_Patrol>();
        patrol.walking = Clip("Walk");
        var activation = enemy.AddComponent<EnemyActivation1>();
        activation.enemy = enemy.transform;
        activation.enemyActivationDistance = 10;
        var check = enemy.AddComponent<EnemyCheck6>();
        check.Model = check.enemy = enemy.transform;
        check.Player = player.transform;
        check.enemyRange = 10f;
        check.Idle = Clip("Idle");
        var pistol = Pistol(enemy);
        // The 20-wide wall at z 4 starts inactive, so it can later be dropped between enemy and
        // player without moving either.
        var wall = Make("Wall", z: 4f, box: true);
        wall.transform.localScale = new Vector3(20f, 5f, 1f);
        wall.SetActive(false);
        Engine.Frame();
        Assert.True(patrol.enabled && agent.enabled);
        Assert.False(pistol.enabled);

        // Copying the enemy's current x keeps the line between them parallel to z. The player is 8
        // units out, inside both ranges.
        player.transform.position = new Vector3(enemy.transform.position.x, 0f, 8f);
        Engine.Frame();
        Assert.True(pistol.enabled);
        Assert.False(patrol.enabled || agent.enabled);

        wall.SetActive(true);
        Engine.Frame();
        // A blocked line is a third state: neither firing nor patrolling, though the agent is
        // enabled again.
        Assert.False(pistol.enabled || patrol.enabled);
        Assert.True(agent.enabled);

        // Back out at 30 units, everything returns to the starting patrol state.
        player.transform.position = new Vector3(0f, 0f, 30f);
        Engine.Frame();
        Assert.True(patrol.enabled && agent.enabled);
        Assert.False(pistol.enabled);
    }
}
