/*
 * Handles the pause-menu buttons, hiding the pause panel at start; each button restores normal
 * time, full global volume, the unpaused flag and this object's AudioSource, then resumes or
 * reloads the current scene or build scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class navigator : MonoBehaviour
{
    public GameObject PausePanel;
    // Start is called before the first frame update
    void Start()
    {
        
        PausePanel.SetActive(false);      
    }

    // Update is called once per frame
    void Update()
    {
    }


    public void OnResume()
    {
        // Time.timeScale persists across scene loads, which is why the restart and main-menu
        // handlers reset it too.
        Time.timeScale = 1f;
        PausePanel.SetActive(false);
        AudioListener.volume = 1f;
        GameController.isPause = false;
        Debug.Log("dS");
        this.GetComponent<AudioSource>().enabled = true;
        

    }

    public void OnRestart()
    {
        AudioListener.volume = 1f;
        Time.timeScale = 1f;
        GameController.isPause = false;
        // LoadScene takes effect later, so the AudioSource line below still runs.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        this.GetComponent<AudioSource>().enabled = true;

    }

    public void OnMain()
    {
        AudioListener.volume = 1f;
        Time.timeScale = 1f;
        GameController.isPause = false;
        SceneManager.LoadScene(0);
        this.GetComponent<AudioSource>().enabled = true;

    }

}
