/*
 * Runs one level's HUD and its end states. Start finds the pause, controls, clear and fail panels
 * by name, resets time and pause, and sets the static enemykilled target from the scene name.
 * Update subtracts the kills that Health adds to the "enemykill" PlayerPrefs count and flags the
 * level as clear at zero, which levelClear then saves as a "levelN" key. OnGUI draws the health
 * bar and kill count from the statics playerHealth and enemykilled, which other scripts change,
 * and switches panels and Time.timeScale for pause, death and clear.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour {
	public float xpos;
	public float ypos;
	public float xwidth;
	public float ywidth;
    public GameObject PausePanel;
    public GameObject tck_canvas;
    public GameObject Level_fail;
    public GameObject Level_clr;
    /// <summary>
    /// Starts at 99, so full health of 100 draws the bar at 99/99 of its length. OnGUI copies
    /// playerHealth into it whenever health is not exactly 100.
    /// </summary>
    float currentHealth;
    // HEALTH BAR
    float btnHealthX;
    float btnHealthY;
    float btnHealthWidth;
    float btnHealthHeight;
    public Texture clockBG;
    public Texture clockFG;
    public Texture enemyleftBG;
    public Texture health_icon; 


    /// <summary>
    /// Static, so enemy scripts change it directly and it survives scene loads. Start sets it to
    /// 100, and FireEnemyPistolPatrol takes 0.30 off per raycast hit.
    /// </summary>
    public static float playerHealth = 0.0f; // PLAYER HEALTH
    public static bool isPause;// CHECK GAME PAUSE OR NOT
    AudioClip buttonClick;//CLICK SOUND                     
    public Texture pause;
    public Texture gameOver;// GAME OVER BACKGROUND
    public Texture gameOver1;//GAME OVER TEXT
    public static int score = 0;
    private int bestScore = 0;
    public GUISkin guiSkin;
    float newBarWidth;
    void Awake()
    {

        // Both keys are set to 1 on every Awake, before any Start in the scene runs.
        PlayerPrefs.SetInt("Banr", 1);
        PlayerPrefs.SetInt("dst", 1);


    }

    bool Buttons_False = true;
    /// <summary>
    /// Shared by the fail and clear branches of OnGUI, so "adds" is set to 1 only once per scene
    /// load, by whichever end state comes first.
    /// </summary>
    public bool GameOver_Ads = false;



	public static int enemykilled;   // ENEMIES LEFT TO KILL
	
	/// <summary>
	/// The panels are found by exact object name, so each one must be active now, because
	/// GameObject.Find skips inactive objects. A missing panel leaves its field null, and the
	/// SetActive call below throws.
	/// </summary>
	void Start(){PausePanel = GameObject.Find ("Pause_Panel");tck_canvas = GameObject.Find ("_TCKCanvas");Level_clr = GameObject.Find ("Level_clr");Level_fail = GameObject.Find ("Level_fail");
        PausePanel.SetActive(false);
        tck_canvas.SetActive(true);
        Level_clr.SetActive(false);
        Level_fail.SetActive(false);
        GameOver_Ads = true;
        Time.timeScale = 1f; isPause = false;  score = 0;
        // Bar geometry is sized from screen height. On a 1080-pixel-tall screen the frame is 756
        // wide and 46.44 tall.
        btnHealthWidth = Screen.height * 0.7f;
		  btnHealthHeight = Screen.height * 0.043f;

		btnHealthX = Screen.height*0.08f;
		btnHealthY = Screen.height*0.01f;

        // Counts only objects tagged Enemy that are active at Start. enemykilled, not this field,
        // drives the clear check.
        EnemiesLeft = GameObject.FindGameObjectsWithTag("Enemy").Length;
		playerHealth = 100;
        currentHealth = 99;
		// The kill target comes only from these scene names. For any other scene, enemykilled
		// keeps its static value from the previous scene (0 on first load), and Update then treats
		// the level as cleared at once.
		if(Application.loadedLevelName == "level 1" ) { enemykilled =5; }
		if(Application.loadedLevelName == "level 2" ) { enemykilled =6; }
		if(Application.loadedLevelName == "level 3" ) { enemykilled =8; }
		if(Application.loadedLevelName == "level 4" ) { enemykilled =9; }
		if(Application.loadedLevelName == "level 5" ) { enemykilled =12; }
		if(Application.loadedLevelName == "level 6" ) { enemykilled =7; }
		if(Application.loadedLevelName == "level 7" ) { enemykilled =10; }
		if(Application.loadedLevelName == "level 8" ) { enemykilled =12; }
		if(Application.loadedLevelName == "level 9" ) { enemykilled =13; }
		if(Application.loadedLevelName == "level 10" ) { enemykilled =15; }
		if(Application.loadedLevelName == "level 11" ) { enemykilled =17; }
		if(Application.loadedLevelName == "level 12" ) { enemykilled =19; }

		if(Application.loadedLevelName == "level 13" ) { enemykilled =6; }
		if(Application.loadedLevelName == "level 14" ) { enemykilled =8; }
		if(Application.loadedLevelName == "level 15" ) { enemykilled =10; }
		if(Application.loadedLevelName == "level 16" ) { enemykilled =12; }
		if(Application.loadedLevelName == "level 17" ) { enemykilled =14; }
		if(Application.loadedLevelName == "level 18" ) { enemykilled =16; }
		if(Application.loadedLevelName == "level 19" ) { enemykilled =18; }
		if(Application.loadedLevelName == "level 20" ) { enemykilled =20; }
	}

    public int EnemiesLeft;
    public bool check = false;
	/// <summary>
	/// Health adds 1 to "enemykill" on each kill and this takes them all off the count, then
	/// resets it, so two kills in the same frame count twice.
	/// </summary>
	void Update(){if(PlayerPrefs.GetInt("enemykill") >=1){
		  enemykilled -=PlayerPrefs.GetInt("enemykill");	
		  // levelClear runs before the flag below is set, so the save happens on the frame after
		  // enemykilled reaches 0 and is repeated on every later frame.
		  PlayerPrefs.SetInt("enemykill",0);}levelClear ();


		// Extra kills drive enemykilled below zero, and any value at or below 0 counts as clear.
		// check makes OnGUI show the clear panel.
		if(enemykilled <=0){ levelClear_bool = true; check = true;}
	}
	
	public bool levelClear_bool;
	/// <summary>
	/// Sets the "levelN" key for the current scene to 1 and saves, with N from 1 to 20. At most one
	/// branch matches, since each tests a different name, and other scene names write nothing.
	/// </summary>
	void levelClear(){
		if(levelClear_bool && Application.loadedLevelName =="level 1") {
			PlayerPrefs.SetInt("level1",1);
			PlayerPrefs.Save();
		}
		if(levelClear_bool && Application.loadedLevelName =="level 2") {
			PlayerPrefs.SetInt("level2",1);	
			PlayerPrefs.Save();
        }
		if(levelClear_bool && Application.loadedLevelName =="level 3") {
			PlayerPrefs.SetInt("level3",1);
			PlayerPrefs.Save();
		}
		if(levelClear_bool && Application.loadedLevelName =="level 4") {
			PlayerPrefs.SetInt("level4",1);
			PlayerPrefs.Save();
		}
		if(levelClear_bool && Application.loadedLevelName =="level 5") {
			PlayerPrefs.SetInt("level5",1);
			PlayerPrefs.Save();
		}else if(levelClear_bool && Application.loadedLevelName =="level 6") {
			PlayerPrefs.SetInt("level6",1);
			PlayerPrefs.Save();
		}else if(levelClear_bool && Application.loadedLevelName =="level 7") {
			PlayerPrefs.SetInt("level7",1);
			PlayerPrefs.Save();
		}else if(levelClear_bool && Application.loadedLevelName =="level 8") {
			PlayerPrefs.SetInt("level8",1);
			PlayerPrefs.Save();
		}else if(levelClear_bool && Application.loadedLevelName =="level 9") {
			PlayerPrefs.SetInt("level9",1);
			PlayerPrefs.Save();
		}else if(levelClear_bool && Application.loadedLevelName =="level 10") {
			PlayerPrefs.SetInt("level10",1);
			PlayerPrefs.Save();
		}else if(levelClear_bool && Application.loadedLevelName =="level 11") {
			PlayerPrefs.SetInt("level11",1);
			PlayerPrefs.Save();
		}else if(levelClear_bool && Application.loadedLevelName =="level 12") {
			PlayerPrefs.SetInt("level12",1);
			PlayerPrefs.Save();
		}else if(levelClear_bool && Application.loadedLevelName =="level 13") {
			PlayerPrefs.SetInt("level13",1);
			PlayerPrefs.Save();
		}else if(levelClear_bool && Application.loadedLevelName =="level 14") {
			PlayerPrefs.SetInt("level14",1);
			PlayerPrefs.Save();
		}else if(levelClear_bool && Application.loadedLevelName =="level 15") {
			PlayerPrefs.SetInt("level15",1);
			PlayerPrefs.Save();
		}else if(levelClear_bool && Application.loadedLevelName =="level 16") {
			PlayerPrefs.SetInt("level16",1);
			PlayerPrefs.Save();
		}else if(levelClear_bool && Application.loadedLevelName =="level 17") {
			PlayerPrefs.SetInt("level17",1);
			PlayerPrefs.Save();
		}else if(levelClear_bool && Application.loadedLevelName =="level 18") {
			PlayerPrefs.SetInt("level18",1);
			PlayerPrefs.Save();
		}else if(levelClear_bool && Application.loadedLevelName =="level 19") {
			PlayerPrefs.SetInt("level19",1);
			PlayerPrefs.Save();
		}else if(levelClear_bool && Application.loadedLevelName =="level 20") {
			PlayerPrefs.SetInt("level20",1);
			PlayerPrefs.Save();
		}


	}

    void OnGUI()
    {
        GUI.skin = guiSkin;
        // Font size follows screen width through integer division, so a 1020-wide screen gives 30.
        guiSkin.customStyles[0].fontSize = Screen.width / 34;
        if (!isPause && playerHealth > 0)
        {
            // HEALTH BAR SIZE


            if (playerHealth == 100)
            {
                newBarWidth = currentHealth / 99 * btnHealthWidth / 1.23f;
            }
            else
            {
                currentHealth = playerHealth;
                newBarWidth = currentHealth / 99 * btnHealthWidth / 1.23f;
            }
            GUI.DrawTexture(new Rect(btnHealthX * 0.8f, btnHealthY * 3f, btnHealthWidth, btnHealthHeight*1.9f), clockBG);
            // The left edge is fixed, so the bar shrinks from the right. Its top is btnHealthY ×
            // 9.49 and its height is btnHealthHeight × (1 − 2.25), that is −1.25 ×
            // btnHealthHeight.
            GUI.DrawTexture(new Rect(Screen.height*0.175f, (btnHealthY + btnHealthY * 8.49f), newBarWidth * 1f, btnHealthHeight-btnHealthHeight*2.25f), clockFG);
            // xwidth and ywidth scale the icon from the frame size, so a value of 0 gives the icon
            // no area.
            GUI.DrawTexture(new Rect(btnHealthX * 0.8f, btnHealthY * 3f, btnHealthWidth * xwidth, btnHealthHeight * 1.6f * ywidth), health_icon);
            GUI.DrawTexture(new Rect(Screen.width * 0.053f, Screen.height * 0.13f, Screen.width * 0.2f, Screen.height * 0.12f), enemyleftBG);
            GUI.Label(new Rect(Screen.width * 0.21f, Screen.height * 0.16f, Screen.width * 1.5f, Screen.height * 1.5f), "" + enemykilled,guiSkin.customStyles[0]);

            if (GUI.Button(new Rect(Screen.width * 0.91f, Screen.height * 0.13f, Screen.width * 0.07f, Screen.width * 0.07f), "", guiSkin.customStyles[1]))
            {
                // The isPause block below applies the pause in this same OnGUI call.
                GetComponent<AudioSource>().enabled = false;
                isPause = true;

            }

        }
        if (isPause)//on IS PAUSE IT WILL BE TRUE
        {
            // Runs on every OnGUI call while paused, setting timeScale back to 0 until OnResume
            // clears isPause.
            PausePanel.SetActive(true);
            tck_canvas.SetActive(false);
            Time.timeScale = 0;

        }
        // Health at or below 0 skips the HUD above and shows the fail panel. The branch repeats on
        // every OnGUI call until the scene is reloaded.
        if (playerHealth <= 0)
        {
            tck_canvas.SetActive(false);
            Level_fail.SetActive(true);
            Time.timeScale = 0;
            if (GameOver_Ads == true)
            {
                PlayerPrefs.SetInt("adds", 1);
                GameOver_Ads = false;
            }
            GetComponent<AudioSource>().enabled = false;
        }
        // This branch leaves timeScale unchanged, so play time keeps running behind the clear
        // panel.
        if (check == true)
        { Level_clr.SetActive(true); tck_canvas.SetActive(false);
            if (GameOver_Ads == true)
            {
                print("ShowAd");
                PlayerPrefs.SetInt("adds", 1);
                GameOver_Ads = false;
            }
        }
    }
    //PLAY RESUME

    public void OnResume() {
        
        // Reverses the pause block in OnGUI. Clearing isPause stops that block from setting
        // timeScale back to 0.
        tck_canvas.SetActive(true);
        Time.timeScale = 1;
        PausePanel.SetActive(false);
        AudioListener.volume = 1;
        isPause = false;
        GetComponent<AudioSource>().enabled = true;
    }
    //PLAY RESTART
    public void OnRestart()
    {
        AudioListener.volume = 1;
        Time.timeScale = 1;
        isPause = false;
        // LoadScene finishes on the next frame, so the line after it still runs on this object.
        // The reloaded scene's Start resets health, pause and score.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        GetComponent<AudioSource>().enabled = true;
    }
    //PLAY HOME 
    public void OnMain()
    {
        AudioListener.volume = 1;
        Time.timeScale = 1;
        isPause = false;
        // timeScale and the static isPause outlive the scene, so they are reset before loading
        // build index 0.
        SceneManager.LoadScene(0);
        GetComponent<AudioSource>().enabled = true;
    }
    //PLAY NEXT LEVEL
    public void OnNext()
    {
        AudioListener.volume = 1;
        // The next level is the next build index, for example from 3 to 4.
        Application.LoadLevel(Application.loadedLevel + 1);
        Time.timeScale = 1;
        GetComponent<AudioSource>().enabled = true;
    }


     
}
