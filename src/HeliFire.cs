/*
 * Fires rigidbody bullets at target on a fixed interval, showing a flash object and playing a
 * sound loaded in Start. Each shot also deals 10 damage straight to the Player-tagged object, so
 * the damage does not depend on a bullet hitting anything.
 */
using UnityEngine;

public class HeliFire :MonoBehaviour{

    public Rigidbody helibullet;
    public Transform gun;
    public float firerate;
    float nextfire;
    Rigidbody clone;
    public GameObject flash;
    public Transform target;
    AudioClip clip;
    public AudioSource audioSource;

    void Start()
    {
        audioSource = gameObject.AddComponent<AudioSource>();
        clip = Resources.Load("tank fire") as AudioClip;
    }


    void Update () 
    {

        gameObject.transform.LookAt(target);
        if(Time.time>nextfire)
        {

            clone = Instantiate(helibullet,gun.transform.position,gun.transform.rotation) as Rigidbody;
            clone.AddForce(transform.forward*25000);
            Destroy(clone.gameObject,0.4f);
            // With firerate 2, a shot at Time.time 10 schedules the next one after 12; the flash
            // is shown only on the frame of a shot, because every other frame turns it off.
            nextfire = Time.time + firerate;
            flash.SetActive(true);

            GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHeathScript>().PlayerHealth(10);
            if (!audioSource.isPlaying)
            {
                audioSource.PlayOneShot(clip);
            }
        }

        else 
        {
            flash.SetActive(false);
        } 

	
	}
}
