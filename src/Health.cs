/*
 * Tracks one enemy's health and death. Damage subtracts the given amount and plays the hit sound.
 * It then plays a one-shot reaction, or, the first time health reaches 0, calls KillZombie.
 * KillZombie clears Alive, so later Damage calls only lower health and play the sound. It also
 * plays the death animation, spawns the flame effect at flamePos for 10 seconds and destroys the
 * enemy 0.01 seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Enemy health. It reports each kill to GameController by adding 1 to the "enemykill" PlayerPrefs count.
/// </summary>
public class Health : MonoBehaviour
{
    GameController GC;
    public Transform Model;
    public float HealthLeft = 100;
    bool Alive = true;
    public GameObject flame;
    public Transform flamePos;
    AudioSource audiosource;
    public AudioClip HitSound;
    public GameObject Deathsound;
    void Start()
    {
        Deathsound.SetActive(false);
        // Each enemy clears the kill count on Start, so an enemy spawning in the same frame as a
        // kill can erase that kill.
        PlayerPrefs.SetInt("enemykill", 0);

        GC = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GameController>();
        if (GetComponent<AudioSource>())
        {
            audiosource = GetComponent<AudioSource>();
        }
    }

    void Update()
    {

    }

    public void Damage(float DmgLvl)
    {
        HealthLeft -= DmgLvl;

        if (HitSound && audiosource != null)
        {
            audiosource.PlayOneShot(HitSound);
        }

        // Example: with HealthLeft at 100, Damage(60) leaves 40 and plays the reaction. A second
        // Damage(60) leaves −20 and kills.
        if (HealthLeft <= 0 && Alive)
        {
            Deathsound.SetActive(true);
            KillZombie();
        }

        else if (Alive)
        {
            gameObject.GetComponent<Animation>()["Daying_on_belt"].wrapMode = WrapMode.Once;
            gameObject.GetComponent<Animation>().Play("Daying_on_belt", PlayMode.StopAll);
        }
    }
    /// <summary>
    /// The final Play uses StopAll to restart Fire_standing whether or not the check above started
    /// it. ClampForever holds its last frame.
    /// </summary>
    void animationplay()
    {
        if (!gameObject.GetComponent<Animation>().isPlaying)
        {
            gameObject.GetComponent<Animation>().Play("Fire_standing");
        }


        gameObject.GetComponent<Animation>()["Fire_standing"].wrapMode = WrapMode.ClampForever;

        gameObject.GetComponent<Animation>().Play("Fire_standing", PlayMode.StopAll);
    }
    void KillZombie()
    {
        Alive = false;
        gameObject.GetComponent<Animation>()["Daying_on_belt"].layer = 1;
        gameObject.GetComponent<Animation>()["Daying_on_belt"].wrapMode = WrapMode.Once;
        gameObject.GetComponent<Animation>().Play("Daying_on_belt", PlayMode.StopAll);

        GameObject clone = Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation);

        Destroy(gameObject, 0.01f);
        PlayerPrefs.SetInt("enemykill", PlayerPrefs.GetInt("enemykill") + 1);
        Destroy(clone, 10);
    }
}
