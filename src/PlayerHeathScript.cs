/*
 * Tracks the player's health and rate-limits damage: after a hit, further PlayerHealth calls are
 * ignored for one second.
 */
using UnityEngine;
using System.Collections;

public class PlayerHeathScript : MonoBehaviour {
    public int health = 100;
    bool isFiring;

	void Start ()
    {
	
	}
	
	void Update () 
    {
        if (health <= 0)
        {
            Debug.Log("GameOver");
        }
	}
    public void PlayerHealth(int damage)
    {
        if (!isFiring)
        {
            health -= damage;
            Debug.Log("health - " + health);
            isFiring = true;
            StartCoroutine(EnemyFiring(1f));
        }
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so while Time.timeScale is 0 the cooldown does not run
    /// out.
    /// </summary>
    IEnumerator EnemyFiring(float t)
    {
        if (isFiring)
        {
            yield return new WaitForSeconds(t);
            isFiring = false;
        }
    }
}
