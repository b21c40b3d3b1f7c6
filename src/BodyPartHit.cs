/*
 * Passes this part's DamageLevel to the Health component on RootObject each time Hit is called.
 */
using UnityEngine;

public class BodyPartHit : MonoBehaviour
{
    public float DamageLevel;
    public Transform RootObject;
    Health zomHealth;
    
		// Use this for initialization
	void Start ()
	{
		zomHealth = RootObject.GetComponent<Health>();
	}

    public void Hit()
    {
        zomHealth.Damage(DamageLevel);
        
    }
}
