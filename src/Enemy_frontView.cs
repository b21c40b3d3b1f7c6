using UnityEngine;

public class Enemy_frontView : MonoBehaviour
{
    public float Enemy_Sight, Front_View;

    private bool isPlayer_seen, Enemy_inRange;

    public Transform Player;

    private Transform this_enemy;

    private string this_EnemyTag;

    private RaycastHit hit;

    public FireEnemyPistol fe;

    public AnimationClip Firing, walking;

    public LayerMask ignore_LayerMask;
    
    void Start()
    {
        isPlayer_seen = false;
        fe = GetComponent<FireEnemyPistol>();

        Player = GameObject.FindGameObjectWithTag("Player").transform;       
    }

    void Update()
    {
        Checking_EnemyFrontView();  
    }

    void Checking_EnemyFrontView()
    {
        // Half-extents are localScale times Enemy_Sight and the sweep length is Front_View. The
        // first collider hit on a layer in ignore_LayerMask decides. On no hit, the state stays as
        // last set.
        if (Physics.BoxCast(transform.position, transform.localScale * Enemy_Sight, transform.forward, out hit,
            Quaternion.identity, Front_View, ignore_LayerMask))
        {
            if (hit.collider.tag.Contains("Player"))
            {
                Active_this();
            }
            else
            {
                Inactive_this();
            }

        }
    }

    /// <summary>
    /// Turns toward the player on every frame the box hits them.
    /// </summary>
    void Active_this()
    {
        transform.LookAt(Player);
        GetComponent<Animation>().Play(Firing.name);
        fe.enabled = true;
    }
    void Inactive_this()
    {
        GetComponent<Animation>().Play(walking.name);
        fe.enabled = false;
    }
}
