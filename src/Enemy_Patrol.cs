using System.Collections.Generic;
using UnityEngine;

public class Enemy_Patrol : MonoBehaviour
{
    private string tag;
    public AnimationClip walking;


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
        tag = gameObject.tag;
        switch (tag)
        {
            case "Enemy1":
                waypoints = new Transform[2];
                waypoints[0] = GameObject.Find("A").transform;
                waypoints[1] = GameObject.Find("B").transform;
                break;
            case "Enemy2":
                waypoints = new Transform[2];
                waypoints[0] = GameObject.Find("C").transform;
                waypoints[1] = GameObject.Find("D").transform;
                break;
            case "Enemy3":
                waypoints = new Transform[2];
                waypoints[0] = GameObject.Find("E").transform;
                waypoints[1] = GameObject.Find("F").transform;
                break;
            case "Enemy4":
                waypoints = new Transform[2];
                waypoints[0] = GameObject.Find("G").transform;
                waypoints[1] = GameObject.Find("H").transform;
                break;
            case "Enemy5":
                waypoints = new Transform[2];
                waypoints[0] = GameObject.Find("I").transform;
                waypoints[1] = GameObject.Find("J").transform;
                break;
        }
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

    // Update is called once per frame
    void Update()
    {
        //Patrol
        if(!_agent.hasPath)
        {
            patrol();
        }
        else
        {
            if (_agent.remainingDistance < 1f)
                _agent.ResetPath();
        }
    }

    public void patrol()
    {
        _agent.speed = patrolSpeed;
        GetComponent<Animation>().Play(walking.name);
        _agent.SetDestination(wpnts[curIndex % countIndex].position);

        curIndex++;
    }
}
