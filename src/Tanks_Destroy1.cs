/*
 * Same trigger-then-button flow with a single target. A Player-tagged collider entering the
 * trigger shows the button. After it is pressed, every OnGUI call shows the explosion and passes
 * button1 and truck to Destroy.
 */
using UnityEngine;

public class Tanks_Destroy1 : MonoBehaviour {
    public GUISkin guiSkin;
    public GameObject button1;
    public bool chck = false;

    public GameObject truck;
    public GameObject explosion;
    public bool exp = false;
    // Use this for initialization
    void Start()
    {

        truck.SetActive(true);
        explosion.SetActive(false);
    }


    // Update is called once per frame
    void Update()
    {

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
        if (chck == true)
        {
            GUI.skin = guiSkin;
            // customStyles[4] must exist in the assigned GUISkin, or indexing it throws.
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.75f, Screen.width * 0.2f, Screen.height * 0.14f), "", guiSkin.customStyles[4]))
            {
                exp = true;
            }

        }
        if (exp == true)
        {
            explosion.SetActive(true);
            Destroy(button1);
          Destroy(truck);
        }
    }
}
