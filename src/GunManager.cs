using UnityEngine;

/// <summary>
/// Cycles M4Gun, SG_rifle and TT in the order 0, 1, 2, 0 with one on-screen button. Only the gun
/// for the current index stays active.
/// </summary>
public class GunManager : MonoBehaviour {
    public GameObject M4Gun;
    public GameObject SG_rifle;
    public GameObject TT;
    public Texture weapon1; //ICON M4 GUN
    public Texture weapon2; //ICON SHOT GUN
    public Texture weapon3; //ICON TT GUN
    /// <summary>
    /// Static, so other scripts can read the current weapon. Any value other than 0 to 2 shows no
    /// gun and no button.
    /// </summary>
    public static int index; //INDEX FOR INCREMENT AND DECREMENT
	// Use this for initialization
	void Start () {
        index = 0;  //INITIALLY INDEX IS ZERO
        M4Gun.SetActive(false); 
        SG_rifle.SetActive(false);
        TT.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	}
    void OnGUI()
    {
        //ON INDEX 0 THEN SHOW M4 GUN
            if (index == 0)
            {
                M4Gun.SetActive(true);
                SG_rifle.SetActive(false);
                TT.SetActive(false);

                if (GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.50f, Screen.width * 0.1f, Screen.height * 0.08f), weapon1))//BUTTON OF ICON M4 GUN
                {
                    index = 1;//INDEX IS BECOME 1
                }
            }

            //ON INDEX 1 THEN SHOW SHOT GUN
            else if (index == 1)
            {
                M4Gun.SetActive(false);
                SG_rifle.SetActive(true);
                TT.SetActive(false);
                if (GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.50f, Screen.width * 0.1f, Screen.height * 0.08f), weapon2))//BUTTON OF ICON SHOT GUN GUN
                {
                    index = 2;//INDEX BECOME 2
                }
            }

            //ON INDEX 2 THEN SHOW TT GUN
            else if (index == 2)
            {
                {
                    TT.SetActive(true);
                    M4Gun.SetActive(false);
                    SG_rifle.SetActive(false);
                    if (GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.50f, Screen.width * 0.1f, Screen.height * 0.08f), weapon3))//BUTTON OF ICON TT GUN
                    {
                        index = 0;//INDEX BECOME 0
                    }
                }

            }

        
    }
}
