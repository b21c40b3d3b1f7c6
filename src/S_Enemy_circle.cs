/*
 * Makes a stationary enemy fire when the player is within radius and an unmasked forward ray first
 * hits a collider whose tag contains Player. It goes idle when something else is hit first.
 */
using UnityEngine;

public class S_Enemy_circle : MonoBehaviour
{
    private Transform player;

    private RaycastHit hit;

    private FireEnemyPistol fe;

    public AnimationClip fire, idle;

    public float radius;

    // Start is called before the first frame update
    void Start()
    {
        fe = GetComponent<FireEnemyPistol>();
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Outside radius nothing is changed, so firing and animation stay as they were.
        if (Vector3.Distance(transform.position, player.transform.position) <= radius)
        {
            transform.LookAt(player);
            if (Physics.Raycast(transform.position, transform.forward, out hit))
            {
                if (hit.collider.tag.Contains("Player"))
                {
                    fe.enabled = true;
                    GetComponent<Animation>().Play(fire.name);
                }
                else
                {
                    GetComponent<Animation>().Play(idle.name);
                    fe.enabled = false;
                }
            }
        }
    }
}
