/*
 * Switches an enemy between patrolling and close combat based on its distance to the player.
 * Within Field_of_View units, it turns off Enemy_frontView and aims at the player. Outside that
 * range, it resumes the agent, plays the walk clip and re-enables Enemy_frontView. Start needs
 * FireEnemyPistol, Enemy_Patrol and Enemy_frontView on the same object, and an object tagged
 * Player.
 */
using UnityEngine;

public class Enemy_Circle : MonoBehaviour
{
    private RaycastHit hit;

    public float Field_of_View;

    public Transform Player;

    public bool fire;

    private FireEnemyPistol fe;

    private Enemy_Patrol patrol;

    private Enemy_frontView enemy_FrontView;

    public AnimationClip Firing, Die_knocked_backward, Idle, Run, walking;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Animation>()[Idle.name].wrapMode = WrapMode.Loop;
        GetComponent<Animation>()[Firing.name].wrapMode = WrapMode.Loop;
        GetComponent<Animation>()[walking.name].wrapMode = WrapMode.Loop;
        GetComponent<Animation>()[Run.name].wrapMode = WrapMode.Loop;
        GetComponent<Animation>().Play(Idle.name);
        fe = GetComponent<FireEnemyPistol>();
        patrol = GetComponent<Enemy_Patrol>();
        enemy_FrontView = GetComponent<Enemy_frontView>();

        Player = GameObject.FindGameObjectWithTag("Player").transform;
        fire = false;

    }

    // Update is called once per frame
    void Update()
    {
        
        if(Vector3.Distance(transform.position, Player.transform.position) <= Field_of_View)
        {
            Player_isinEnemyCircle();
        }
        else
        {
            patrol._agent.isStopped = false;
            GetComponent<Animation>().Play(walking.name);
            fe.enabled = false;
            enemy_FrontView.enabled = true;
        }
    }

    void Player_isinEnemyCircle()
    {
        enemy_FrontView.enabled = false;
        transform.LookAt(Player);
   
        // Multiplying by Field_of_View only scales the direction. The ray has unlimited length and
        // no layer mask, so the first collider on any layer ahead decides the result. With no hit,
        // firing and animation stay as they were.
        if (Physics.Raycast(transform.position,transform.forward*Field_of_View, out hit))
        {
            if (hit.collider.tag.Contains("Player"))
            {
                fe.enabled = true;
                GetComponent<Animation>().Play(Firing.name);
            }
            else
            {
                fe.enabled = false;
                GetComponent<Animation>().Play(Idle.name);
                // Only the blocked case stops the agent. On a clear shot, the agent keeps the
                // isStopped value it had.
                if(patrol._agent)
                  patrol._agent.isStopped = true;
            }
        }
    }

    
}
