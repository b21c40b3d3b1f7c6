using UnityEngine;


public class HeadShot : MonoBehaviour {
    public int enemyh;
	// Use this for initialization
	void Start () {
        // enemyh is always set to 100 on Start.
        enemyh = 100;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
