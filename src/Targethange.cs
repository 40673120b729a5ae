using UnityEngine;

public class Targethange : MonoBehaviour {
    /// <summary>
    /// Counted in frames, not seconds, so the interval depends on frame rate.
    /// </summary>
    float timethink = 300;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {  
        if (timethink <= 0) 
        {
            // Every 300 frames the object jumps +24 on X and +10 on Z.
            transform.position = new Vector3(transform.position.x + 24, transform.position.y, transform.position.z + 10);
            timethink = 300;
        }
        else 
        {
            timethink--;
    }
	}
}
