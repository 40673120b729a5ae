using UnityEngine;

public class CivillianRun : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Once the game starts, this replays the walk and re-enables AIChecking on every frame.
        if (UIScript.isGameStart)
        {
            gameObject.GetComponent<Animation>().Play("walk_stealth");
			GetComponent<AIChecking>().enabled = true;
        }
	}
}
