/*
 * Once Enemy1 is destroyed, shows the level object and hides the gun and controls 1.5 seconds
 * later. OnGUI queues another delayed levelClear on each call while Enemy1 stays null.
 */
using UnityEngine;

public class Level6_clear : MonoBehaviour {

    public GameObject level;
    public GameObject Enemy1;
    public GameObject Gun;
    public GameObject Controls_Freak;

    // Use this for initialization
    void Start()
    {
        level.SetActive(false);
        Controls_Freak.SetActive(true);
        Gun.SetActive(true);
    }

    void OnGUI()
    {

        if (Enemy1 == null)
        {
            Invoke("levelClear", 1.5f);
        }
    }
    void levelClear()
    { 
        level.SetActive(true);
        Gun.SetActive(false);
        Controls_Freak.SetActive(false);
    }
}
