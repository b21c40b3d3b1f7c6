/*
 * Plays the idle clip and keeps FireEnemyPistolPatrol off until EnemyActivation.ActiveBool is
 * true, then turns on firing and disables the EnemyAIPatrol and EnemyActivation components.
 */
using UnityEngine;

public class EnemyCheck3 : MonoBehaviour {

    public FireEnemyPistolPatrol FePP;
    public EnemyActivation EA;
    public Transform Model;
    public EnemyAIPatrol p;
    public AnimationClip Idle;

    void Awake () 
    {
        Model.GetComponent<Animation>().Play(Idle.name);
    }
    // Use this for initialization
    void Start () 
	{
        FePP = GetComponent<FireEnemyPistolPatrol>();
        FePP.enabled = false;
        p = GetComponent<EnemyAIPatrol>();
        EA = GetComponent<EnemyActivation>();
    }
	
	// Update is called once per frame
	void Update ()
	{
	    if (EnemyActivation.ActiveBool == true)
	    {
	        FePP.enabled = true;
	        p.enabled = false;
	        // ActiveBool is read through the class, so it can stay true after EA is disabled, and
	        // this block then runs again every frame.
	        EA.enabled = false;

	    }
	}
}
