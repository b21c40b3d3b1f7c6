/*
 * Aims and fires at the object tagged Player, found once in Start. After a 1 s delay set by
 * Invoke, every FixedUpdate turns the object towards the player about the vertical axis and calls
 * FIRE, which spawns a short-lived flame and raycasts from flamePos towards the player. A hit on
 * Player takes 0.1 from GameController.playerHealth and sets the static isDrawBloodTexture flag,
 * which any other hit clears; the hit sound plays at most once per 0.35 s through Player_Hit.
 */
using UnityEngine;
using UnityEngine.UI;

public class FireEnemyPistol : MonoBehaviour
{
    public static bool isDrawBloodTexture = false;
    public Transform checkHitByEnemy;
    public GameObject flame;
    public Transform flamePos;
    public AudioClip FireSound;
    public Transform Model;

    private int counter = 0;
    private AudioSource audiosource;
    public AudioClip EnemyFireSound;
    private Transform _me;

    private bool Player_Hit = true;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged Player in the scene when Start runs; the target is not looked up
        // again.
        checkHitByEnemy = GameObject.FindGameObjectWithTag("Player").transform;

        if (!_me)
        {
            _me = transform;
        }
        counter = 0;
        Invoke("set_Counter", 1f);

        if (GetComponent<AudioSource>())
        {
            audiosource = GetComponent<AudioSource>();
        }
    }


    // Update is called once per frame
    void Update()
    {
    }

    void FixedUpdate()
    {
        if (counter == 1)
        {
            _me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(checkHitByEnemy.position - _me.position), Time.deltaTime * 9);
            _me.eulerAngles = new Vector3(0f, _me.eulerAngles.y, 0f);

            FIRE();

        }


    }

    void FIRE()
    {

        GameObject clone = Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation);
        // The clone is destroyed 0.002 s later, so the flame lasts about one frame.
        Destroy(clone, 0.002f);


        Vector3 direction = this.checkHitByEnemy.transform.position - transform.position;


        Vector3 origin = this.flamePos.transform.position;
        RaycastHit hit;
        if (Physics.Raycast(origin, direction, out hit) == true)
        {
            if (hit.collider.tag == "Player")
            {
                FireEnemyPistol.isDrawBloodTexture = true;

                // Applied once per fixed step while the ray hits Player; with a 0.02 s step that
                // is 5 health per second.
                GameController.playerHealth -= 0.1f;

                if (Player_Hit)
                {

                    PlayerHit();
                    reset_Flag();
                    Invoke("set_Flag", 0.35f);
                }



                Vector3 v_in = hit.point - transform.position;
                Vector3 v_out = Vector3.Reflect(v_in, hit.normal);
                Debug.DrawLine(origin, hit.point, Color.red);
                Debug.DrawRay(hit.point, v_out, Color.green);
            }
            else
            {
                FireEnemyPistol.isDrawBloodTexture = false;
            }
        }
    }
    private void PlayerHit()
    {
        if (EnemyFireSound && audiosource != null)
        {
            audiosource.PlayOneShot(EnemyFireSound);
        }
    }

    private void reset_Flag()
    {
        Player_Hit = false;
    }

    private void set_Flag()
    {
        Player_Hit = true;
    }
    private void set_Counter()
    {
        counter = 1;


    }
}
