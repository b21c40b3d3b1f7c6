/*
 * Lets the player blow up a barrel together with three enemies. A Player-tagged collider entering
 * the trigger sets chck, which makes OnGUI draw a button, and pressing it sets exp. From then on,
 * each OnGUI call shows the explosion, hides the barrel and destroys button1 and the enemies.
 */
using UnityEngine;

public class Tanks_Destroy : MonoBehaviour {
    public GUISkin guiSkin;
    public GameObject button1;
    public bool chck = false;

    public GameObject barrel;
    public GameObject explosion;
    public bool exp = false;
    public GameObject Enemy1;
    public GameObject Enemy2;
    public GameObject Enemy3;
    // Use this for initialization
    void Start()
    {

        barrel.SetActive(true);
        explosion.SetActive(false);

        Enemy1.SetActive(true);
        Enemy2.SetActive(true);
        Enemy3.SetActive(true);

    }
	

	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            chck = true;
        }
    }
    void OnGUI()
    {
        // chck is never cleared, so the button keeps drawing after exp is set.
        if (chck == true)
        {
            GUI.skin = guiSkin;
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.75f, Screen.width * 0.2f, Screen.height * 0.14f), "", guiSkin.customStyles[4]))
            {
                exp = true;
            }

        }
        if (exp == true)
        {
            explosion.SetActive(true);
            barrel.SetActive(false);
            Destroy(button1);
            // Destroyed objects compare equal to null, so this step is skipped once all three
            // enemies are gone.
            if (Enemy1 != null || Enemy2 != null || Enemy3 != null)
            {
                Destroy(Enemy1);
                Destroy(Enemy2);
                Destroy(Enemy3);
            }
        }
    }
}
