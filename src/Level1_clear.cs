using UnityEngine;

/// <summary>
/// Shows the level panel once all three enemy references are destroyed, since Unity compares them
/// as null.
/// </summary>
public class Level1_clear : MonoBehaviour {

    public GameObject level;
    public GameObject Enemy1;
    public GameObject Enemy2;
    public GameObject Enemy3;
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

        if (Enemy1 == null && Enemy2 == null && Enemy3 == null)
        {
            // OnGUI keeps calling this while the condition holds, so levelClear is queued many
            // times. Each call repeats the same work.
            Invoke("levelClear", 0.8f);
        }
    }
    void levelClear()
    { 
        level.SetActive(true);
        Gun.SetActive(false);
        Controls_Freak.SetActive(false);
    }

}
