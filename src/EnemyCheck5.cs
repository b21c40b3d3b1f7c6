/*
 * Keeps Enemy_Patrol and the NavMeshAgent running with FireEnemyPistol disabled, then switches
 * from moving to firing once the static EnemyActivation.ActiveBool becomes true.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyCheck5 : MonoBehaviour
{
    public FireEnemyPistol Fe;
    public Enemy_Patrol FPP;
    public NavMeshAgent FPP2;
    public Transform Model;
    public AnimationClip Idle;

    void Awake () 
    {
        Model.GetComponent<Animation>().Play(Idle.name);
    }
    void Start()
    {
        Fe = GetComponent<FireEnemyPistol>();
        Fe.enabled = false;
        FPP = GetComponent<Enemy_Patrol>();
        FPP.enabled = true;
        FPP2 = GetComponent<NavMeshAgent>();
        FPP2.enabled = true;


    }
	// Update is called once per frame
	void Update ()
	{
	    // Once the flag has been true, this class never re-enables the patrol components, even if
	    // the flag later returns to false.
	    if (EnemyActivation.ActiveBool == true)
	    {
	        FPP.enabled = false;
	        FPP2.enabled = false;
	        Fe.enabled = true;

	    }
	}
}
