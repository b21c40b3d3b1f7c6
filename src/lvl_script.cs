/*
 * Draws the level-complete screen. Start sets "level_ads" to 0, and the first OnGUI call sets it
 * to 1 and clears isLevelClr_Ads. Each call records progress, queues GameStop to set timeScale to
 * 0, and draws three buttons. Each button sets timeScale back to 1 before loading scene 13,
 * opening a web page or loading scene 0.
 */
using UnityEngine;

public class lvl_script : MonoBehaviour {

    public GUISkin guiSkin;
    public Texture level_Complete;
    public Texture level_Complete1;
    bool isLevelClr_Ads = true;
    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("level_ads", 0);
        
    }
    void OnGUI()
    {
        GUI.skin = guiSkin;
        if (isLevelClr_Ads == true)
        {
            PlayerPrefs.SetInt("level_ads", 1);
            isLevelClr_Ads = false;
        }


        // Stores one less than the current build index. Example: at index 5 with a stored 3, it
        // stores 4. Because 5 > 4 still holds, the same value is written again on every call.
        if (Application.loadedLevel > PlayerPrefs.GetInt("LevelsCompleted1"))
        {
            PlayerPrefs.SetInt("LevelsCompleted1", Application.loadedLevel - 1);
        }
        Invoke("GameStop", 0.008f);

        GUI.DrawTexture(new Rect(Screen.width * 0.15f, Screen.height * 0.16f, Screen.width * 0.7f, Screen.height * 0.80f), level_Complete);
        GUI.DrawTexture(new Rect(Screen.width * 0.30f, Screen.height * 0.18f, Screen.width * 0.40f, Screen.height * 0.20f), level_Complete1);

        if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.41f, Screen.width * 0.2f, Screen.height * 0.12f), "", guiSkin.customStyles[5]))
        {
            Time.timeScale = 1;
            Application.LoadLevel(13);
        }
        if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.58f, Screen.width * 0.2f, Screen.height * 0.12f), "", guiSkin.customStyles[6]))
        {
            Time.timeScale = 1;
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
        }
        if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.75f, Screen.width * 0.2f, Screen.height * 0.14f), "", guiSkin.customStyles[4]))
        {
            Time.timeScale = 1;
            Application.LoadLevel(0);
        }
    }
	void GameStop () {
        Time.timeScale = 0;
	}
}
