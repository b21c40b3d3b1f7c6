/*
 * Drives each guard and patrol script over simulated time and checks its position, facing, playing
 * clip and whether its pistol is enabled. Most tests put the enemy at the origin and place the
 * player, and sometimes a wall made with a box collider. They then run frames or seconds with
 * Engine, change one thing and assert the new behaviour. That one thing is the player's position,
 * a wall, or a static flag. A clear line to the player and a blocked one are the two cases most
 * guards are checked against.
 */
using System.Collections.Generic;
using System.Linq;
using AdvancedShooterKit;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// <summary>Patrols and guards: how they move, look and decide to fire.</summary>
public class GuardTests : SceneTest
{
    /// <summary>A front view on the enemy, its pistol off until the view finds the player.</summary>
    static FireEnemyPistol FrontView(GameObject enemy, float sight, float length)
    {
        var view = enemy.AddComponent<Enemy_frontView>();
        view.Enemy_Sight = sight;
        view.Front_View = length;
        view.Firing = Clip("Firing");
        view.walking = Clip("Walk");
        // A mask value of -1 sets every bit, so the view's ignore mask covers all layers.
        view.ignore_LayerMask = new LayerMask { value = -1 };
        var pistol = Pistol(enemy);
        // The pistol starts disabled, so any later enabled state comes from the view.
        pistol.enabled = false;
        return pistol;
    }

    [Fact]
    public void PatrolWalksBetweenTheTwoWaypointsItsTagNamesAndItsFrontViewLooksWhereItWalks()
    {
        // Make's first number is x: A and B sit at x 10 and -10, and the player at x -15 lies
        // beyond B on the same line.
        Make("A", 10f);
        Make("B", -10f);
        Player(-15f);
        var enemy = Make("Enemy", tag: "Enemy1");
        var animation = enemy.AddComponent<Animation>();
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<Enemy_Patrol>().walking = Clip("Walk");
        var pistol = FrontView(enemy, 0.5f, 10f);
        // Reaching x 8.5 to 9.5 in 4.6 seconds means about 2 units a second toward +x. While
        // walking away from the player it does not fire.
        Engine.Run(4.6f);
        Assert.InRange(enemy.transform.position.x, 8.5f, 9.5f);
        Assert.True(animation.IsPlaying("Walk") && !pistol.enabled);

        // Two more seconds bring it back to x 4 to 6, facing -x, so it has turned and is heading
        // toward the player.
        Engine.Run(2f);
        Assert.InRange(enemy.transform.position.x, 4f, 6f);
        Assert.True(enemy.transform.forward.x < -0.9f);

        // At about 2 units a second, five more seconds take it to roughly x -5. That puts the
        // player at -15 within the view's length of 10 ahead.
        Engine.Run(5f);
        Assert.True(pistol.enabled && animation.IsPlaying("Firing"));
    }

    [Fact]
    public void WaypointWalkGoesThroughItsWaypointsAndStartsOverWhenDoPatrol()
    {
        var enemy = Make("Enemy");
        enemy.AddComponent<Animation>();
        enemy.AddComponent<Rigidbody>();
        var walk = enemy.AddComponent<EnemyAIPatrol>();
        walk.model = enemy.transform;
        walk.walkAnim = Clip("Walk");
        walk.Speed = 5f;
        // Two waypoints, at (0, 0, 5) and (5, 0, 5), walked at Speed 5.
        walk.Waypoints = new[] { Make("W0", z: 5f).transform, Make("W1", 5f, 5f).transform };
        var visited = new List<int>();
        for (int i = 0; i < 300; i++)
        {
            Engine.Frame();
            // LastOrDefault with -1 as its default records the first index too, and each later
            // index only when it changes. The result is the order of waypoints visited.
            if (visited.LastOrDefault(-1) != walk.curWayPoint) visited.Add(walk.curWayPoint);
        }
        // The index runs to 2, one past the last waypoint, and then goes back to 0 while doPatrol
        // is on.
        Assert.Equal(new[] { 0, 1, 2, 0 }, visited.Take(4));

        // With doPatrol off the index stays at 2 and never wraps, and after 5 seconds both
        // velocities are zero.
        walk.doPatrol = false;
        Engine.Run(5f);
        Assert.Equal(2, walk.curWayPoint);
        Assert.Equal(Vector3.zero, walk.Velocity);
        Assert.Equal(Vector3.zero, enemy.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void FrontViewLooksAndFiresAtThePlayerInItsBoxElseWalks()
    {
        // The player at x 2, z 10 is 2 to the side, inside the sight of 3, and 10 ahead, inside
        // the length of 20.
        Player(2f, 10f);
        var enemy = Make("Enemy", box: true);
        var animation = enemy.AddComponent<Animation>();
        var pistol = FrontView(enemy, 3f, 20f);
        Engine.Frame();
        Assert.True(pistol.enabled && animation.IsPlaying("Firing"));
        // A positive forward x shows the enemy has turned toward the player's side.
        Assert.True(enemy.transform.forward.x > 0.1f);

        // A 10-wide wall at z 5 cuts the line, so the view drops to walking with the pistol off.
        Make("Wall", z: 5f, box: true).transform.localScale = new Vector3(10f, 5f, 1f);
        Engine.Frame();
        Assert.False(pistol.enabled);
        Assert.True(animation.IsPlaying("Walk"));
    }

    [Fact]
    public void CircleGuardFiresInsideOnAClearLineIdlesWhenBlockedAndWalksOnOutside()
    {
        // The player is 8 units ahead, inside the circle's Field_of_View of 10. The patrol's only
        // waypoint is the enemy itself.
        var player = Player(z: 8f);
        var enemy = Make("Enemy", box: true);
        var animation = enemy.AddComponent<Animation>();
        var agent = enemy.AddComponent<NavMeshAgent>();
        var patrol = enemy.AddComponent<Enemy_Patrol>();
        patrol.walking = Clip("Walk");
        patrol.waypoints = new[] { enemy.transform };
        var circle = enemy.AddComponent<Enemy_Circle>();
        circle.Field_of_View = 10f;
        circle.Firing = Clip("Firing");
        circle.Idle = Clip("Idle");
        circle.Run = Clip("Run");
        circle.walking = patrol.walking;
        var view = enemy.AddComponent<Enemy_frontView>();
        var pistol = Pistol(enemy);
        pistol.enabled = false;
        var wall = Make("Wall", z: 4f, box: true);
        wall.SetActive(false);
        Engine.Frame();
        Assert.True(pistol.enabled && animation.IsPlaying("Firing"));
        // While the circle guard fires, the front view is switched off.
        Assert.False(view.enabled);

        wall.SetActive(true);
        Engine.Frame();
        Assert.False(pistol.enabled);
        // A blocked line inside the circle idles and stops the agent rather than walking on.
        Assert.True(animation.IsPlaying("Idle") && agent.isStopped);

        // At 20 units, outside the circle, the agent resumes, the walk clip plays and the front
        // view is switched back on.
        player.transform.position = new Vector3(0f, 0f, 20f);
        Engine.Frame();
        Assert.False(pistol.enabled || agent.isStopped);
        Assert.True(animation.IsPlaying("Walk") && view.enabled);
    }

    [Fact]
    public void StandingGuardFiresInsideItsRadiusOnAClearLineAndIdlesWhenBlocked()
    {
        var player = Player(z: 8f);
        var enemy = Make("Enemy", box: true);
        var animation = enemy.AddComponent<Animation>();
        // A radius of 10 with the player at 8 puts the player inside. No patrol or agent is added,
        // so only firing and the two clips change.
        var guard = enemy.AddComponent<S_Enemy_circle>();
        guard.radius = 10f;
        guard.fire = Clip("Fire");
        guard.idle = Clip("Idle");
        var pistol = Pistol(enemy);
        pistol.enabled = false;
        Engine.Frame();
        Assert.True(pistol.enabled && animation.IsPlaying("Fire"));

        var wall = Make("Wall", z: 4f, box: true);
        Engine.Frame();
        Assert.False(pistol.enabled);
        Assert.True(animation.IsPlaying("Idle"));

        // Outside the radius nothing is touched.
        wall.SetActive(false);
        // The wall is removed first, so a guard that still acted on a clear line would fire again;
        // it does not.
        player.transform.position = new Vector3(0f, 0f, 20f);
        Engine.Frame();
        Assert.False(pistol.enabled);
        Assert.True(animation.IsPlaying("Idle"));
    }

    [Fact]
    public void SweepingGuardSweepsUntilThePlayerIsSeenThenLooksAndFires()
    {
        // The player at x 10, z 10 lies on a 45 degree bearing from the origin, and the guard's
        // radius is left at its default.
        Player(10f, 10f).transform.localScale = new Vector3(1f, 4f, 1f);
        var enemy = Make("Enemy", box: true);
        var animation = enemy.AddComponent<Animation>();
        var guard = enemy.AddComponent<S_Enemy_circle>();
        guard.fire = Clip("Fire");
        guard.idle = Clip("Idle");
        enemy.AddComponent<S_Enemy_FV>().ignoremask = new LayerMask { value = -1 };
        var pistol = Pistol(enemy);
        pistol.enabled = false;
        Engine.Run(0.5f);
        // The yaw matches sin(Time.time) times 70, compared to one decimal place, so the guard
        // sweeps between -70 and 70 degrees.
        Assert.Equal(Mathf.Sin(Time.time) * 70f, enemy.transform.eulerAngles.y, 1);
        Assert.False(pistol.enabled);

        Engine.Run(1.5f);
        // Within the next 1.5 seconds the sweep passes the player's 45 degrees, and the guard then
        // holds that bearing and fires.
        Assert.True(pistol.enabled && animation.IsPlaying("Fire"));
        Assert.Equal(45f, enemy.transform.eulerAngles.y, 1);

        // A wall at (5, 5), halfway along the 45 degree line, blocks the view, and the guard
        // idles.
        Make("Wall", 5f, 5f, box: true).transform.localScale = new Vector3(1f, 4f, 1f);
        Engine.Frame();
        Assert.False(pistol.enabled);
        Assert.True(animation.IsPlaying("Idle"));
    }

    [Fact]
    public void ChaserPatrolsUntilThePlayerFiresThenRunsToThePlayerAndFiresWhenNear()
    {
        // isPlayer_fired is static, so it is reset first to start the chaser in its walking state.
        WeaponBase.isPlayer_fired = false;
        var player = Player(z: 40f);
        Make("G", 10f);
        Make("H", -10f);
        var chaser = Make("Chaser", tag: "Chaser1", box: true);
        var animation = chaser.AddComponent<Animation>();
        var agent = chaser.AddComponent<NavMeshAgent>();
        var fv = chaser.AddComponent<Chaser_FV>();
        // The waypoints array holds two empty slots; G and H are made at x 10 and -10.
        fv.waypoints = new Transform[2];
        fv.Firing = Clip("Firing");
        fv.walking = Clip("Walk");
        fv.Run = Clip("Run");
        fv.Idle = Clip("Idle");
        fv.ignore_LayerMask = new LayerMask { value = -1 };
        var pistol = Pistol(chaser);
        pistol.enabled = false;
        Engine.Run(1f);
        // One second of walking moves it about 2 units toward +x.
        Assert.InRange(chaser.transform.position.x, 1.5f, 2.5f);
        Assert.True(animation.IsPlaying("Walk"));
        Assert.False(pistol.enabled);

        // Setting the static flag sends it running toward the player at z 40, at agent speed 5.
        WeaponBase.isPlayer_fired = true;
        Engine.Run(1f);
        Assert.True(chaser.transform.position.z > 3f);
        Assert.True(animation.IsPlaying("Run") && agent.speed == 5f);

        // With the player 10 ahead of the chaser's current spot, the agent stops and firing
        // starts.
        player.transform.position = chaser.transform.position + new Vector3(0f, 0f, 10f);
        Engine.Frame();
        Assert.True(agent.isStopped && pistol.enabled && animation.IsPlaying("Firing"));

        // A 20-wide wall 5 units ahead cuts the line, so the chaser stops firing and idles.
        Make("Wall", z: chaser.transform.position.z + 5f, box: true).transform.localScale = new Vector3(20f, 5f, 1f);
        Engine.Frame();
        Assert.False(pistol.enabled);
        Assert.True(animation.IsPlaying("Idle"));
    }
}
