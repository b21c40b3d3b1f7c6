using System.Collections.Generic;
using UnityEngine;
using AdvancedShooterKit;

public class Chaser_FV : MonoBehaviour
{
    public float Enemy_Sight, Front_View;
    private bool isPlayer_seen, Enemy_inRange;
    public Transform Player;
    private Transform this_enemy;
    private string this_EnemyTag;
    private RaycastHit hit;
    public FireEnemyPistol fe;
    public AnimationClip Firing, walking, Run, Idle;
    public LayerMask ignore_LayerMask;

    #region patrol
    private int curIndex, countIndex;
    [HideInInspector]
    public UnityEngine.AI.NavMeshAgent _agent;
    public Transform[] waypoints;
    private List<Transform> wpnts = new List<Transform>();
    public float patrolSpeed = 2f;
    #endregion
    // Start is called before the first frame update
    void Start()
    {

        this_EnemyTag = gameObject.tag;

        switch(this_EnemyTag)
        {
            case "Chaser1":
                Debug.Log("f");
                waypoints[0] = GameObject.Find("G").transform;
                waypoints[1] = GameObject.Find("H").transform;

                break;
            case "Chaser2":
                waypoints[0] = GameObject.Find("E").transform;
                waypoints[1] = GameObject.Find("H").transform;
                break;
            case "Chaser3":
                waypoints[0] = GameObject.Find("K").transform;
                waypoints[1] = GameObject.Find("L").transform;
                break;
            case "Chaser4":
                waypoints[0] = GameObject.Find("A").transform;
                waypoints[1] = GameObject.Find("L").transform;
                break;
            case "Chaser5":
                waypoints[0] = GameObject.Find("M").transform;
                waypoints[1] = GameObject.Find("N").transform;
                break;

        }
        isPlayer_seen = false;
        fe = GetComponent<FireEnemyPistol>();
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        foreach (Transform p in waypoints)
        {
            wpnts.Add(p);
        }

        countIndex = wpnts.Count;
        GetComponent<Animation>()[walking.name].wrapMode = WrapMode.Loop;

#if UNITY_5_5_OR_NEWER
        _agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
#else
        _agent = GetComponentInChildren<UnityEngine.AI.NavMeshAgent>();
#endif

    }

    void Update()
    {
        //Patrol
        if (!_agent.hasPath)
        {
            patrol();
        }
        else
        {
            if(_agent.remainingDistance <1f)
                _agent.ResetPath();
        }
        if (WeaponBase.isPlayer_fired)
        {
            Search_Player();
        }
        else
        {
            Checking_EnemyFrontView();
        }
    }

    void Search_Player()
    {
        transform.LookAt(Player);
   
        if(Vector3.Distance(transform.position, Player.transform.position) > 15)
        {
            _agent.speed = 5f;
            fe.enabled = false;
            GetComponent<Animation>().Play(Run.name);
            _agent.isStopped = false;
            _agent.SetDestination(Player.transform.position);
        }
        else
        {
            _agent.speed = 0f;
            _agent.isStopped = true;
            if (Physics.Raycast(transform.position, transform.forward, out hit, Mathf.Infinity, ignore_LayerMask))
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
                }
            }
        }
    }

    void Checking_EnemyFrontView()
    {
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

    void Active_this()
    {
        transform.LookAt(Player);
        fe.enabled = true;
        GetComponent<Animation>().Play(Firing.name);
    }
    void Inactive_this()
    {
        fe.enabled = false;
        GetComponent<Animation>().Play(walking.name);
    }
    public void patrol()
    {
        _agent.speed = patrolSpeed;
        GetComponent<Animation>().Play(walking.name);
        if (!WeaponBase.isPlayer_fired)
        {
            _agent.SetDestination(wpnts[curIndex % countIndex].position);

        }
        else 
        {

            _agent.SetDestination(Player.transform.position);
        }
        curIndex++;

    }
}
