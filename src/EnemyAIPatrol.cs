/*
 * Moves the Rigidbody toward each of the Waypoints in turn at Speed, facing the current target and
 * looping the walk animation; after the last waypoint it starts again from the first if doPatrol
 * is set, and otherwise stops.
 */
using UnityEngine;

public class EnemyAIPatrol : MonoBehaviour {
   
    public Transform[] Waypoints;
    public float Speed;
    public int curWayPoint = 0;

    public Vector3 Target;
    public Vector3 MoveDirection;
    public Vector3 Velocity;

    public AnimationClip walkAnim;
    public Transform model;

    public bool doPatrol = true;
    void Start()
    {
        model.GetComponent<Animation>()[walkAnim.name].wrapMode = WrapMode.Loop;
    }
    void Update()
    {
        if (curWayPoint < Waypoints.Length)
        {
            Target = Waypoints[curWayPoint].position;

            MoveDirection = Target - transform.position;
            GetComponent<Rigidbody>().velocity = transform.forward * Speed;

            // A waypoint counts as reached within 1 unit; on that frame only the index advances
            // and Velocity keeps its previous value.
            if (MoveDirection.magnitude < 1)
            {
                curWayPoint++;
            }
            else
            {
                Velocity = MoveDirection.normalized * Speed;
                model.GetComponent<Animation>().Play(walkAnim.name);
            }
        }
        else if(doPatrol)
        {
            // Wrapping only resets the index, so this frame still moves with the old Velocity.
            curWayPoint = 0;
        }
        else
        {
            Velocity = Vector3.zero;
        }

        GetComponent<Rigidbody>().velocity = Velocity;

        transform.LookAt(Target);

    }
    
}
