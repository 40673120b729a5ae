/*
 * Runs a level's UI and game state. It shows the objective until BtnOk starts play, counts
 * gametime down, mirrors player health and score into a slider and texts, and ends the level with
 * success or failure. The static isGameStart, isGameOver and isGamePuased flags also gate enemy
 * and health-bar scripts, and Start resets them for each scene. Dia_Success, Dia_Failed and
 * Dia_Paused act only while play is running, so the first one to fire wins. Each sets
 * Time.timeScale to 0, and Resume, Restart and Next set it back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScript : MonoBehaviour
{
    int score;
    /// <summary>
    /// This counts seconds left and can drop below 0 by up to one frame's time before Dia_Failed
    /// runs.
    /// </summary>
    public float gametime = 20;
    /// <summary>
    /// This holds the whole-second copy of gametime for display; it is updated after the texts are
    /// written, so the texts show the previous frame's value.
    /// </summary>
    int gameTime;
    public Text timeText;
    public Text ScoreText;
    public Text mainTimeText;
    public Text timeText2;
    public GameObject objective;
    public GameObject sliderobj;
    public GameObject sliderobj1;
    public Slider slider;
    public Slider slider1;
    public bool chkslide;
    public GunHanddle deZoom;
    public GameObject dia_pause;
    public GameObject dia_success;
    public GameObject dia_failed;
    public GameObject loading;
    public GameObject timebar;
	public GameObject btn_pause;
    public GameObject[] hideAll;
    /// <summary>
    /// These are static, so other scripts can read the game state without holding a reference.
    /// </summary>
    public static bool isGameStart;
    public static bool isGameOver;
    public static bool isGamePuased;
    public bool checktotalscore;
    public GameObject[] enemies;
    public GameObject shootbutton;
    public GameObject zoombutton;
    public Text GameScore;
    public GameObject stop;
    public GameObject[] identities ;

    
    void Start ()
    {
        AdsTest._HideAdMobBanner(true);
        shootbutton.SetActive(false);
        zoombutton.SetActive(false);
        Time.timeScale = 1;
        // The tag lookup replaces any sliderobj and slider assigned in the inspector.
        sliderobj = GameObject.FindGameObjectWithTag("Slider");
        slider = GameObject.FindGameObjectWithTag("Slider").GetComponent<Slider>();
        isGamePuased = false;
        isGameOver = false;
        // Gated scripts stay idle until BtnOk sets isGameStart.
        isGameStart = false;
        objective.SetActive(true);
        checktotalscore = false;
    }
	

		

	void Update ()
    {
        score = GameObject.FindGameObjectWithTag("GameManager").GetComponent<ScoreManager>().scorePlus;
        slider.value = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHeathScript>().health;

        // Health below 1 fails the level; after isGameOver is set, repeated calls do nothing.
        if (slider.value < 1)
        {
            Dia_Failed();
        }
        enemies = GameObject.FindGameObjectsWithTag("Enemy");
        // With no Enemy-tagged objects left, success is scheduled one second later on scaled time.
        // Dia_Success checks the state again when it runs, so a failure in the meantime takes
        // precedence.
        if(enemies.Length ==0)
        {
            Invoke("Dia_Success",1f);
        }

        

        mainTimeText.text = gameTime.ToString();
        timeText.text = gameTime.ToString();
        ScoreText.text = score.ToString();
        timeText2.text = gameTime.ToString();
        GameScore.text = "Score: " + score.ToString();
        gameTime = (int)gametime;
        // The countdown advances only while play is running.
        if (!isGamePuased && !isGameOver && isGameStart)
        {
            if (gametime >= 0)
            {
                gametime -= Time.deltaTime;
            }
            else
            {
                Dia_Failed();
            }
        }

    }


    public void Dia_Success()
    {
        if (!isGamePuased && !isGameOver && isGameStart)
        {

            // The stored value is the build index minus 2; finishing the scene at index 5 stores 3
            // if the saved value is lower.
            if (PlayerPrefs.GetInt("unlockedLevels") < Application.loadedLevel - 2)
                PlayerPrefs.SetInt("unlockedLevels", Application.loadedLevel - 2);
            
            AdsTest._HideAdMobBanner(false);
            AdsTest._ShowAdmobIntertitial();
            Time.timeScale = 0;
            dia_success.SetActive(true);
            
            isGameOver = true;
            DeactiveActiveAll(false);
            // Adds this level's score to a running total that PlayerPrefs keeps between sessions.
            PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") + score);
            deZoom.Zoom(false);
            // The player's input and motor are turned off so the player cannot move under the
            // dialog.
            GameObject.FindGameObjectWithTag("Player").GetComponent<FPSInputController>().enabled = false;
            GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterMotor>().enabled = false;
            sliderobj.SetActive(false);
        }
    }
    public void Dia_Failed()
    {
        if (!isGamePuased && !isGameOver && isGameStart)
        {
         
            Time.timeScale = 0;
            AdsTest._ShowAdmobIntertitial();
            AdsTest._HideAdMobBanner(false);
            isGameOver = true;
            dia_failed.SetActive(true);
            DeactiveActiveAll(false);
            GameObject.FindGameObjectWithTag("Player").GetComponent<FPSInputController>().enabled = false;
            GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterMotor>().enabled = false;
            deZoom.Zoom(false);
            sliderobj.SetActive(false);
        }
    }

    public void Dia_Paused()
    {
        if (!isGamePuased && !isGameOver && isGameStart)
        {
            AdsTest._HideAdMobBanner(false);
            deZoom.Zoom(false);
            isGamePuased = true;
            Time.timeScale = 0;
            dia_pause.SetActive(true);
            GameObject.FindGameObjectWithTag("Player").GetComponent<FPSInputController>().enabled = false;
            // Only FPSInputController is disabled here, which matches what Btn_Resume turns back
            // on.
            DeactiveActiveAll(false);
        }
    }

    public void Btn_MainMenu()
    {
        loading.SetActive(true);
        // Loads build index 1 without resetting Time.timeScale.
        Application.LoadLevel(1);
    }
   
    public void Btn_Paused()
    {
        Dia_Paused();
		// The interstitial is requested even when Dia_Paused does nothing because play is not
		// running.
		AdsTest._ShowChartboostIntertitial ();
    }

    public void Btn_Restart()
    {
        Time.timeScale = 1;
        loading.SetActive(true);
        // timeScale is reset first because it stays in effect across scene loads.
        Application.LoadLevel(Application.loadedLevel);
    }
    /// <summary>
    /// Clears the pause without checking the current state, and re-enables only the player's
    /// FPSInputController.
    /// </summary>
    public void Btn_Resume()
    {
        AdsTest._HideAdMobBanner(true);
        isGamePuased = false;
        Time.timeScale = 1;
        dia_pause.SetActive(false);
        DeactiveActiveAll(true);
        GameObject.FindGameObjectWithTag("Player").GetComponent<FPSInputController>().enabled = true;
    }
    public void Btn_Next()
    {
        loading.SetActive(true);
        Time.timeScale = 1;
        // Loads the next scene by build index.
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    /// <summary>
    /// Shows or hides every object in hideAll; dialogs hide them, and starting or resuming play
    /// shows them again.
    /// </summary>
    void DeactiveActiveAll(bool active)
    {

        foreach (GameObject gameObj in hideAll)
        {
            gameObj.SetActive(active);
        }
   }

    /// <summary>
    /// Starts play by hiding the objective, unfreezing time, and turning off the
    /// ActionCamera-tagged object, stop and every entry in identities.
    /// </summary>
    public void BtnOk()
    {
        objective.SetActive(false);
        isGameStart = true;
        DeactiveActiveAll(true);
        Time.timeScale = 1;
        GameObject.FindWithTag("ActionCamera").SetActive(false);
        shootbutton.SetActive(true);
        zoombutton.SetActive(true);
        stop.SetActive(false);
        foreach (GameObject g in identities)
        {
            g.SetActive(false);
        }
     
    }
    public void BtnLevels()
    {
        loading.SetActive(true);
        Application.LoadLevel(2);
    }
}
