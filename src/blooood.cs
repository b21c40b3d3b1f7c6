/*
 * Draws the Blood texture over the whole screen while FireEnemyPistol.isDrawBloodTexture is true,
 * then clears that flag 0.75 seconds later.
 */
using UnityEngine;

public class blooood : MonoBehaviour {
 
 public Texture Blood;

    void Start()
    {
    }

    void Update()
    {
      
    }
    
    void delayIt()
    {
        FireEnemyPistol.isDrawBloodTexture = false;
    }

	void OnGUI ()
	{
		if (FireEnemyPistol.isDrawBloodTexture) 
		{
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Blood);
            // IsInvoking stops repeated OnGUI calls from restarting the timer.
            if (!IsInvoking("delayIt")) Invoke("delayIt",0.75f);
        }
    }
}
