/*
 * Tracks whether the player is within enemyActivationDistance of one enemy and publishes the
 * result through a static flag chosen by the enemy's tag, with Enemy1 to Enemy10 mapping to
 * ActiveBool1 to ActiveBool10. The flags are static, so every instance shares them and other
 * scripts can poll them without a reference. Each frame recomputes the flag for this enemy's tag,
 * and enemies tagged Enemy3 to Enemy10 also write StopPatrol to PlayerPrefs when the player comes
 * in range.
 */
using UnityEngine;

public class EnemyActivation1 : MonoBehaviour {

    public Transform player;
    public Transform enemy;
    /// <summary>
    /// Compared with &lt;=, so a player exactly at this distance counts as in range; as an int it
    /// allows only whole-unit radii.
    /// </summary>
    public int enemyActivationDistance;

    /// <summary>
    /// Only an enemy with the matching tag writes a flag, so two enemies with the same tag
    /// overwrite each other every frame.
    /// </summary>
    public static bool ActiveBool1;
    public static bool ActiveBool2;
    public static bool ActiveBool3;
    public static bool ActiveBool4;
    public static bool ActiveBool5;
    public static bool ActiveBool6;
    public static bool ActiveBool7;
    public static bool ActiveBool8;
    public static bool ActiveBool9;
    public static bool ActiveBool10;
    public static bool ActiveBool11;
    public static bool ActiveBool12;

    private EnemyBase enemyAI;
    void Start()
    {
        enemyAI = GetComponent<EnemyBase>();
        // Replaces any Inspector value with the object tagged Player; if there is none,
        // FindWithTag returns null and reading transform throws.
        player = GameObject.FindWithTag("Player").transform;
        // Every instance's Start clears flags 1 to 10 for all enemies, so an enemy that starts
        // later resets flags other enemies have already set.
        ActiveBool1 = false;
        ActiveBool2 = false;
        ActiveBool3 = false;
        ActiveBool4 = false;
        ActiveBool5 = false;
        ActiveBool6 = false;
        ActiveBool7 = false;
        ActiveBool8 = false;
        ActiveBool9 = false;
        ActiveBool10 = false;
    }
    void Update()
    {
        // Each tag has separate in-range and out-of-range tests, and a tag outside Enemy1 to
        // Enemy10 matches neither, so no flag changes. With enemyActivationDistance 10, a distance
        // of 10.0 sets the flag and 10.01 clears it.
        if (Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance && enemy.tag == "Enemy1")
        {

            ActiveBool1 = true;
        }
        else if (Vector3.Distance(enemy.position, player.position) > enemyActivationDistance && enemy.tag == "Enemy1")
        {

            ActiveBool1 = false;

        }
        if (Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance && enemy.tag == "Enemy2")
        {
            ActiveBool2 = true;

        }
        else if (Vector3.Distance(enemy.position, player.position) > enemyActivationDistance && enemy.tag == "Enemy2")
        {

            ActiveBool2 = false;
        }
        if (Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance && enemy.tag == "Enemy3")
        {
            // The key is set when the player comes in range and is not reset in this class, so it
            // stays 1 after the player leaves, and it carries across sessions once PlayerPrefs is
            // saved.
            PlayerPrefs.SetInt("StopPatrol", 1);
            ActiveBool3 = true;
        }
        else if (Vector3.Distance(enemy.position, player.position) > enemyActivationDistance && enemy.tag == "Enemy3")
        {
            ActiveBool3 = false;
        }
        if (Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance && enemy.tag == "Enemy4")
        {
            PlayerPrefs.SetInt("StopPatrol", 1);
            ActiveBool4 = true;
        }
        else if (Vector3.Distance(enemy.position, player.position) > enemyActivationDistance && enemy.tag == "Enemy4")
        {
            ActiveBool4 = false;
        }
        if (Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance && enemy.tag == "Enemy5")
        {
            PlayerPrefs.SetInt("StopPatrol", 1);
            ActiveBool5 = true;
        }
        else if (Vector3.Distance(enemy.position, player.position) > enemyActivationDistance && enemy.tag == "Enemy5")
        {
            ActiveBool5 = false;
        }
        if (Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance && enemy.tag == "Enemy6")
        {
            PlayerPrefs.SetInt("StopPatrol", 1);
            ActiveBool6 = true;
        }
        else if (Vector3.Distance(enemy.position, player.position) > enemyActivationDistance && enemy.tag == "Enemy6")
        {
            ActiveBool6 = false;
        }
        if (Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance && enemy.tag == "Enemy7")
        {
            PlayerPrefs.SetInt("StopPatrol", 1);
            ActiveBool7 = true;
        }
        else if (Vector3.Distance(enemy.position, player.position) > enemyActivationDistance && enemy.tag == "Enemy7")
        {
            ActiveBool7 = false;
        }
        if (Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance && enemy.tag == "Enemy8")
        {
            PlayerPrefs.SetInt("StopPatrol", 1);
            ActiveBool8 = true;
        }
        else if (Vector3.Distance(enemy.position, player.position) > enemyActivationDistance && enemy.tag == "Enemy8")
        {
            ActiveBool8 = false;
        }
        if (Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance && enemy.tag == "Enemy9")
        {
            PlayerPrefs.SetInt("StopPatrol", 1);
            ActiveBool9 = true;
        }
        else if (Vector3.Distance(enemy.position, player.position) > enemyActivationDistance && enemy.tag == "Enemy9")
        {
            ActiveBool9 = false;
        }
        if (Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance && enemy.tag == "Enemy10")
        {
            PlayerPrefs.SetInt("StopPatrol", 1);
            ActiveBool10 = true;
        }
        else if (Vector3.Distance(enemy.position, player.position) > enemyActivationDistance && enemy.tag == "Enemy10")
        {
            ActiveBool10 = false;
        }

    }
}
