using UnityEngine;

public class ScreenCap : MonoBehaviour {


    int m;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	if(Input.GetKeyDown(KeyCode.Return))
        {
            // Supersize 3 writes the image at three times screen resolution.
            Application.CaptureScreenshot("transport" + PlayerPrefs.GetInt("Screen") +".png",3);
            // The counter persists in PlayerPrefs so file names do not repeat across sessions; it
            // starts at 0.
            PlayerPrefs.SetInt("Screen", PlayerPrefs.GetInt("Screen") + 1);
        }	
	}
}
