/*
 * Plays the idle clip and keeps FireEnemyPistol disabled until EnemyActivation.ActiveBool turns
 * true, then enables it; nothing here turns firing back off.
 */
using UnityEngine;

public class EnemyCheck1 : MonoBehaviour
{
    public FireEnemyPistol Fe;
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
    }
	// Update is called once per frame
	void Update ()
	{
	    if (EnemyActivation.ActiveBool == true)
	    {
	        Fe.enabled = true;

	    }
	}
}
