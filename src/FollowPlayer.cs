/*
 * Moves an enemy toward target while it lies between minRange and maxRange, and damages the player
 * once it comes within minRange or check is set. Each frame runs three separate distance tests, so
 * more than one branch can run in the same frame. Movement and attacks wait on UIScript's static
 * flags: the game must be started, not paused and not over. Animation works through a legacy
 * Animation, an Animator, or both, depending on which components are present.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    public Transform target;
    /// <summary>
    /// Within this distance the enemy stops chasing and attacks; at exactly minRange the chase test
    /// fails and the attack test passes.
    /// </summary>
    public float minRange;
    public float maxRange;
    Transform myself;
    CharacterController cc;
    public float speed;
    Animation anim;
    /// <summary>
    /// When true, the attack branch runs at any distance; it is cleared only beyond maxRange, and
    /// only if an Animator is present.
    /// </summary>
    public bool check;

    Animator Shoot;
    public bool firecheck;
    Animator zombie;
    void Start()
    {
        if (gameObject.GetComponent <Animator>()!= null)
        {
            zombie = gameObject.GetComponent <Animator>();
        }
        Debug.Log(Vector3.Distance(transform.position, target.position));        
        myself = transform;
        cc = GetComponent<CharacterController>();
        if (gameObject.GetComponent<Animation>() != null)
        {
            anim = gameObject.GetComponent<Animation>();
        }
    }

    void Update()
    {
        // Chases only inside the open band; with minRange 2 and maxRange 20, a distance of 10
        // moves the enemy, while 2 or 20 does not.
        if (Vector3.Distance(transform.position, target.position) < maxRange && Vector3.Distance(transform.position, target.position) > minRange && !UIScript.isGamePuased && !UIScript.isGameOver && UIScript.isGameStart)
        {
            if (gameObject.GetComponent<AIChecking>() != null)
            {
                gameObject.GetComponent<AIChecking>().enabled=false;
            }
            transform.LookAt(target);
            if (gameObject.GetComponent<Animation>() != null)
            {
            anim.Play("shamble");

            }
            if (gameObject.GetComponent<Animator>() != null)
            {
                zombie.SetBool("walk", true);

            }

            Vector3 dir = target.transform.position - myself.position;
            // Normalizing and then scaling by speed and Time.deltaTime gives speed units per
            // second at any frame rate; speed 3 at 60 fps moves 0.05 units per frame.
            dir = dir.normalized * speed;
            cc.Move(dir * Time.deltaTime);
        }
        // This test has no maxRange limit, so a set check keeps the enemy attacking from any
        // distance.
        if (Vector3.Distance(transform.position, target.position) <= minRange || check)
        {
            if (!UIScript.isGamePuased && !UIScript.isGameOver && UIScript.isGameStart)
            {
                if (gameObject.GetComponent<Animator>() != null)
                {
                    zombie.SetBool("attack", true);
                    // Damage goes to the Player-tagged object rather than target; PlayerHealth
                    // ignores calls during its one-second cooldown, so calling it every frame
                    // deals 15 at most once per second.
                    GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHeathScript>().PlayerHealth(15);
                    if (target.gameObject.GetComponent<AIChecking>() != null)
                    {
                        target.gameObject.GetComponent<AIChecking>().enabled = false;
                        target.gameObject.GetComponent<Animation>().Play("hit_back");
                    }
                }
                // If both an Animator and an Animation are present, both blocks run and
                // PlayerHealth is called twice, but the cooldown absorbs the second call.
                if (gameObject.GetComponent<Animation>() != null)
                {
                    anim.Play("attack1");
                    GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHeathScript>().PlayerHealth(15);
                    if (target.gameObject.GetComponent<AIChecking>() != null)
                    {
                        target.gameObject.GetComponent<AIChecking>().enabled = false;
                        target.gameObject.GetComponent<Animation>().Play("hit_back");
                    }

                }
            }
        
       }
   

        if (Vector3.Distance(transform.position, target.position) > maxRange)
        {
            if (gameObject.GetComponent<Animator>() != null)
            {

            if (Shoot != null)
            {
                Shoot.SetBool("fire", false);
            }
            check = false;
            }
        }
		}
}
