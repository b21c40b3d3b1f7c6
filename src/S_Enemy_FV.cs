/*
 * Swings a stationary enemy's facing back and forth and starts firing once a raised forward ray
 * meets a collider whose tag contains Player. While isSeen is false, the yaw is sin(time) times
 * 70, sweeping between -70 and 70 degrees about world up. Hitting the player sets isSeen, which
 * freezes the sweep while LookAt aims. Animations use S_Enemy_circle's clips.
 */
using UnityEngine;

public class S_Enemy_FV : MonoBehaviour
{
    private float angle;

    private RaycastHit hit;

    private Transform Player;

    private S_Enemy_circle s_Enemy_Circle;

    private FireEnemyPistol fe;

    public LayerMask ignoremask;

    private Vector3 origin;

    private bool isSeen;
    
    // Start is called before the first frame update
    void Start()
    {
        isSeen = false;
        fe = GetComponent<FireEnemyPistol>();
        s_Enemy_Circle = GetComponent<S_Enemy_circle>();
        Player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isSeen)
        {
            angle = Mathf.Sin(Time.time) * 70f;
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.up);
        }
        // Starts 1.5 units above the pivot, reaches 35 units and hits only layers in ignoremask.
        if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y+1.5f, transform.position.z), transform.forward,
            out hit, 35f, ignoremask))
        {
            if (hit.collider.tag.Contains("Player"))
            {
                isSeen = true;
                transform.LookAt(Player);
                s_Enemy_Circle.GetComponent<Animation>().Play(s_Enemy_Circle.fire.name);
                fe.enabled = true;
            }
            else
            {
                // Any non-player hit clears isSeen, so the sweep resumes. With no hit at all,
                // everything stays as last set.
                isSeen = false;
                fe.enabled = false;
                s_Enemy_Circle.GetComponent<Animation>().Play(s_Enemy_Circle.idle.name);
            }
        }
    }
}
