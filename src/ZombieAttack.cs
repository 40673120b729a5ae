/*
 * Lowers this object's UI Slider by the incoming damage while isAttacking is set, then clears the
 * flag 0.1 seconds later; every call within that window applies its damage.
 */
using UnityEngine;
using System.Collections;

public class ZombieAttack : MonoBehaviour {

    public bool isAttacking ;
    public int health;
	// Use this for initialization
	void Start () 
    {       
        isAttacking = false;      
	}
	
	// Update is called once per frame
	void Update () 
    {
       
      
	}
    public void CitizenHealth(int damage)
    {
        if (isAttacking)
        {
            gameObject.GetComponent<UnityEngine.UI.Slider>().value -= damage;
            StartCoroutine(NotAttacking(0.1f));
        }
    }
    IEnumerator NotAttacking(float t)
    {
        if (isAttacking)
        {
            yield return new WaitForSeconds(t);
            isAttacking = false;
        }
        
    }
}
