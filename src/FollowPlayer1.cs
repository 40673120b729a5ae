/*
 * Moves a shooting enemy toward target while target is between minRange and maxRange or check is
 * set, and fires once target is within minRange. The Animator fetched in Start drives the fire
 * flag. AIChecking is turned off while chasing and back on once target is beyond maxRange.
 * Movement and firing wait on UIScript's game-state flags, but the AIChecking toggles do not.
 */
using UnityEngine;

public class FollowPlayer1 : MonoBehaviour
{
    public Transform target;
    public int minRange;
    public int maxRange;
    Transform myself;
    CharacterController cc;
    public float speed;
    public bool check;
    public SphereCollider spc;

    Animator Shoot;

    void Start()
    {

        Debug.Log(Vector3.Distance(transform.position, target.position));
        myself = transform;
        cc = GetComponent<CharacterController>();
        Shoot = GetComponent<Animator>();
    }

    void Update()
    {
        if ((Vector3.Distance(transform.position, target.position) < maxRange && Vector3.Distance(transform.position, target.position) > minRange) || check)
        {
            if (!UIScript.isGamePuased && !UIScript.isGameOver && UIScript.isGameStart)
            {
               
                transform.LookAt(target);
                // spc is turned off while chasing, and this script never turns it back on.
                spc.enabled = false;

                Vector3 dir = target.transform.position - myself.position;
                dir = dir.normalized * speed;
                cc.Move(dir * Time.deltaTime);

            }
            // This sits outside the game-state check, so it also runs while paused or before the
            // game starts.
            gameObject.GetComponent<AIChecking>().enabled=false;
               
        }


        if (Vector3.Distance(transform.position, target.position) <= minRange  && !UIScript.isGamePuased && !UIScript.isGameOver && UIScript.isGameStart)
        {
            
            gameObject.GetComponent<EnemyShooting1>().Shooting();
            Shoot.SetBool("fire", true);
            GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHeathScript>().PlayerHealth(15);
              transform.LookAt(target);
            // Once check is cleared, chasing beyond maxRange needs check to be set again from
            // elsewhere.
            check = false;
        }
        if (Vector3.Distance(transform.position, target.position) > maxRange)
            {
                gameObject.GetComponent<AIChecking>().enabled=true;
                Shoot.SetBool("fire", false);
            }
        }
    }
