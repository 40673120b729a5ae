/*
 * Sends the citizen running toward target once the game starts. Inside minRange it stops and plays
 * idle1 or act-2, and citizenchk2, set by NavmovementEnemy, suppresses act-2.
 */
using UnityEngine;

public class NavmovementCitizen : MonoBehaviour
{



    public Transform target;
    NavMeshAgent agent;
    public float minRange;

    public bool idleanim;
    [HideInInspector]
    public bool citizenchk1, citizenchk2,newchk;


    void Start()
    {
        citizenchk1 = citizenchk2 = newchk = false;
        agent = gameObject.GetComponent<NavMeshAgent>();
        Debug.Log(Vector3.Distance(transform.position, target.position));
        gameObject.GetComponent<Animation>().Play("idle1");
    }

    void Update()
    {
        if (UIScript.isGameStart)
        {
            if (!citizenchk1)
            {
                gameObject.GetComponent<Animation>().Play("run_panik");
            }
            agent.destination = target.position;
        }
        // Checked every frame, even before the game starts. Speed 0 halts the agent while its
        // destination keeps updating.
        if (Vector3.Distance(transform.position, target.position) <= minRange)
        {
            agent.speed = 0;
            citizenchk1 = true;
          
            // Once idleanim has set newchk, act-2 is skipped for good, since newchk is only
            // cleared in Start.
            if (idleanim)
            {
                newchk = true;
                gameObject.GetComponent<Animation>().Play("idle1");
            }
            if (!citizenchk2 && !newchk)
            {
                gameObject.GetComponent<Animation>().Play("act-2");
            }
        }
    }
}
