using UnityEngine;

/// <summary>
/// Turns the distance between one enemy and the player into a shared static flag. Each instance
/// writes only the flag that matches its enemy's tag: "EnemyS1" sets ActiveBool, "EnemyS2" sets
/// ActiveBool2, and so on up to "EnemyS12". The flags are static, so two instances whose enemies
/// share a tag overwrite each other, and the last Update of the frame wins.
/// </summary>
public class EnemyActivation : MonoBehaviour
{
    public Transform player; // player refernece
    public Transform enemy; // enemy reference
    /// <summary>
    /// This limit is inclusive and in world units. For example, a distance of 10.0 with a value of
    /// 10 counts as active.
    /// </summary>
    public int enemyActivationDistance; // default distance of player and enemy for activation

    /// <summary>
    /// This flag has no number suffix and belongs to tag "EnemyS1".
    /// </summary>
    public static bool ActiveBool; // for enemy 1

    public static bool ActiveBool2; // for enemy 2
    public static bool ActiveBool3; // for enemy 3
    public static bool ActiveBool4; // for enemy 4

    public static bool ActiveBool5; // for enemy 5

    public static bool ActiveBool6; // for enemy 6
    public static bool ActiveBool7; // for enemy 7
    public static bool ActiveBool8; // for enemy 8

    public static bool ActiveBool9; // for enemy 9

    public static bool ActiveBool10; // for enemy 10

    public static bool ActiveBool11; // for enemy 11

    public static bool ActiveBool12; // for enemy 12

    void Start()
    {
        // Throws if no object carries the "Player" tag, and replaces any player set in the
        // Inspector.
        player = GameObject.FindWithTag("Player").transform; // reference player script
        // Static fields outlive a scene reload, so they are cleared here. Every instance's Start
        // clears all twelve flags, not just its own.
        ActiveBool = false; // not active
        ActiveBool2 = false;
        ActiveBool3 = false;
        ActiveBool4 = false;
        ActiveBool5 = false;
        ActiveBool6 = false;
        ActiveBool7 = false;
        ActiveBool8 = false;
        ActiveBool9 = false;
        ActiveBool10 = false;
        ActiveBool11 = false;
        ActiveBool12 = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Recomputed every frame, so the flag drops back to false on the first frame the player is
        // out of range. An enemy with a tag outside "EnemyS1" to "EnemyS12" writes no flag.
        if (Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance && enemy.tag == "EnemyS1") // reference enemy script
        {
            ActiveBool = true; // if enemy and player are far apart the distance up to the enemy camera, enemy is active
        }
        else if (Vector3.Distance(enemy.position, player.position) > enemyActivationDistance && enemy.tag == "EnemyS1")
        {
            ActiveBool = false; // not active
        }

        if (Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance && enemy.tag == "EnemyS2")
        {
            ActiveBool2 = true; // if enemy and player are far apart the distance up to the enemy camera, enemy is active
        }
        else if (Vector3.Distance(enemy.position, player.position) > enemyActivationDistance && enemy.tag == "EnemyS2")
        {
            ActiveBool2 = false; // not active
        }

        if (Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance && enemy.tag == "EnemyS3")
        {
            ActiveBool3 = true; // if enemy and player are far apart the distance up to the enemy camera, enemy is active
        }
        else if (Vector3.Distance(enemy.position, player.position) > enemyActivationDistance && enemy.tag == "EnemyS3")
        {
            ActiveBool3 = false; // not active
        }

        if (Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance && enemy.tag == "EnemyS4")
        {
            ActiveBool4 = true; // if enemy and player are far apart the distance up to the enemy camera, enemy is active
        }
        else if (Vector3.Distance(enemy.position, player.position) > enemyActivationDistance && enemy.tag == "EnemyS4")
        {
            ActiveBool4 = false; // not active
        }

        if (Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance && enemy.tag == "EnemyS5")
        {
            ActiveBool5 = true; // if enemy and player are far apart the distance up to the enemy camera, enemy is active
        }
        else if (Vector3.Distance(enemy.position, player.position) > enemyActivationDistance && enemy.tag == "EnemyS5")
        {
            ActiveBool5 = false; // not active
        }

        if (Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance && enemy.tag == "EnemyS6")
        {
            ActiveBool6 = true; // if enemy and player are far apart the distance up to the enemy camera, enemy is active
        }
        else if (Vector3.Distance(enemy.position, player.position) > enemyActivationDistance && enemy.tag == "EnemyS6")
        {
            ActiveBool6 = false; // not active
        }

        if (Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance && enemy.tag == "EnemyS7")
        {
            ActiveBool7 = true; // if enemy and player are far apart the distance up to the enemy camera, enemy is active
        }
        else if (Vector3.Distance(enemy.position, player.position) > enemyActivationDistance && enemy.tag == "EnemyS7")
        {
            ActiveBool7 = false; // not active
        }

        if (Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance && enemy.tag == "EnemyS8")
        {
            ActiveBool8 = true; // if enemy and player are far apart the distance up to the enemy camera, enemy is active
        }
        else if (Vector3.Distance(enemy.position, player.position) > enemyActivationDistance && enemy.tag == "EnemyS8")
        {
            ActiveBool8 = false; // not active
        }

        if (Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance && enemy.tag == "EnemyS9")
        {
            ActiveBool9 = true; // if enemy and player are far apart the distance up to the enemy camera, enemy is active
        }
        else if (Vector3.Distance(enemy.position, player.position) > enemyActivationDistance && enemy.tag == "EnemyS9")
        {
            ActiveBool9 = false; // not active
        }

        if (Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance && enemy.tag == "EnemyS10")
        {
            ActiveBool10 = true; // if enemy and player are far apart the distance up to the enemy camera, enemy is active
        }
        else if (Vector3.Distance(enemy.position, player.position) > enemyActivationDistance && enemy.tag == "EnemyS10")
        {
            ActiveBool10 = false; // not active
        }

        if (Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance && enemy.tag == "EnemyS11")
        {
            ActiveBool11 = true; // if enemy and player are far apart the distance up to the enemy camera, enemy is active
        }
        else if (Vector3.Distance(enemy.position, player.position) > enemyActivationDistance && enemy.tag == "EnemyS11")
        {
            ActiveBool11 = false; // not active
        }

        if (Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance && enemy.tag == "EnemyS12")
        {
            ActiveBool12 = true; // if enemy and player are far apart the distance up to the enemy camera, enemy is active
        }
        else if (Vector3.Distance(enemy.position, player.position) > enemyActivationDistance && enemy.tag == "EnemyS12")
        {
            ActiveBool12 = false; // not active
        }
    }
}
