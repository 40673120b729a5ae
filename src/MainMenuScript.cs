/*
 * Runs the main menu: ads are set up in Awake so Start can already show them, and the exit dialog
 * is shown with the other menu objects hidden while it is open.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	public GameObject[] hideAll;
    public GameObject exitDia;
	private bool isExitCalled;
    // Use this for initialization
    void Awake()
    {
    AdsTest.InitializAds();
    }
	void Start () {
		isExitCalled = false;
		
		// The RateUs flag triggers one interstitial and a rate prompt, then is cleared so they do
		// not repeat on the next visit.
		if(PlayerPrefs.GetInt("RateUs") == 1)
		{
			AdsTest._ShowLeadboltIntertestial();
				AdsTest.RateUs();
			PlayerPrefs.SetInt("RateUs", 0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			AdsTest.ExitDialog();
		}
	}
    public void ButtonPlay()
    {
		Application.LoadLevel(1);
    }

    public void ButtonMore()
    {
        AdsTest.MoreApps();
    }

    public void ButtonYes()
    {
        Application.Quit();
    }

    public void ButtonNo()
    {
		isExitCalled = false;
        exitDia.SetActive(false);
		for(int i = 0 ; i < hideAll.Length ; i++)
		{
			hideAll[i].SetActive(true);
		}
    }
	
	public void ButtonExit()
	{
		// Repeated presses do nothing until ButtonNo clears the flag and shows the hidden objects
		// again.
		if(!isExitCalled)
		{
			isExitCalled = true;
	        exitDia.SetActive(true);
			for(int i = 0 ; i < hideAll.Length ; i++)
			{
				hideAll[i].SetActive(false);
			}
		}
	}
}
