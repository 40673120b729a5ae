/*
 * Blows up a tank on demand. TankBlast and TankBlast1 show the fire object, stop the HeliFire on
 * the object tagged helifire or helifire1, push the tank down with a rigidbody force, and play a
 * blast sound loaded in Start.
 */
using UnityEngine;

public class Tankblast : MonoBehaviour {

    public GameObject fire;
    AudioClip clip;
    public AudioSource audioSource;
	// Use this for initialization
	void Start () 
    {
        audioSource = gameObject.AddComponent<AudioSource>();
        clip = Resources.Load("blast sound") as AudioClip;

	}
	
	// Update is called once per frame
	void Update ()
	{
       
	}


    public void TankBlast()
    {
        fire.SetActive(true);
        if (GameObject.FindGameObjectWithTag("helifire") != null)
        {
            // If several objects carry the tag, only the first one found is stopped.
            GameObject.FindGameObjectWithTag("helifire").GetComponent<HeliFire>().enabled = false;
        }
        // A second call reuses the Rigidbody of the first, as Unity refuses to add another.
        Rigidbody body = GetComponent<Rigidbody>();
        if (body == null) body = gameObject.AddComponent<Rigidbody>();
        // This is a single push with the default force mode, applied over one physics step.
        body.AddForce(0, -3000, 0);
        // While the blast sound is still playing, a repeated call does not start another copy.
        if (!audioSource.isPlaying)
        {
            audioSource.PlayOneShot(clip);
        }
    }
    public void TankBlast1()
    {
        fire.SetActive(true);
        if (GameObject.FindGameObjectWithTag("helifire1") != null)
        {
            GameObject.FindGameObjectWithTag("helifire1").GetComponent<HeliFire>().enabled = false;
        }
        Rigidbody body = GetComponent<Rigidbody>();
        if (body == null) body = gameObject.AddComponent<Rigidbody>();
        body.AddForce(0, -3000, 0);
        if (!audioSource.isPlaying)
        {
            audioSource.PlayOneShot(clip);
        }
    }

}
