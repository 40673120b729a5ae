using UnityEngine;

/// <summary>
/// Stops AIChecking movement when this controller touches a Stop-tagged collider, which then
/// disappears.
/// </summary>
public class StopMyCamera : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        
	}
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (hit.collider.tag == "Stop")
        {
            gameObject.GetComponent<AIChecking>().enabled = false;
            // Hiding the marker stops it triggering again.
            hit.collider.gameObject.SetActive(false);
        }
    }
}
