/*
 * Spins the object about its local y axis at 1000 degrees per second.
 */
using UnityEngine;

public class RotateFan : MonoBehaviour 
{
	void Start () 
    {
	
	}
	
	void Update () 
    {
        transform.Rotate(0, 1000 * Time.deltaTime, 0);
	}
}
