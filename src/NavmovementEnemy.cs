/*
 * Sends the enemy after target. Once within minRange it plays the attack, switches to the
 * level-failed camera, damages and knocks back the citizen, then calls Death after 1 second and
 * LevelFailed after 1.5 seconds. chk4 pauses the agent for a second, and chk3, set by Death, stops
 * the hit reaction from restarting.
 */
using UnityEngine;

public class NavmovementEnemy : MonoBehaviour {
    public Transform target;
    NavMeshAgent agent;
    public float minRange;
    [HideInInspector]
    public bool chk1,chk2,chk3,chk4;
    public GameObject blood;
    public GameObject levelfailedcamera;
    public GunHanddle dezoom;
	// Use this for initialization
	void Start () {

        chk1 = chk2 = chk3 = chk4 = false;
        agent = gameObject.GetComponent<NavMeshAgent>();
        Debug.Log(Vector3.Distance(transform.position, target.position));
        gameObject.GetComponent<Animation>().Play("idle");
	}
	
	// Update is called once per frame
	void Update () {
        
        if (target != null)
        {
            if (UIScript.isGameStart)
            {
                // While chk4 stays true, the agent is disabled and each frame schedules another
                // Chkfalse, which re-enables it after a second.
                if (chk4)
                {
                    agent.enabled = false;
                    Invoke("Chkfalse", 1);
                }
                if (!chk1 && !chk4)
                {
                    gameObject.GetComponent<Animation>().Play("shamble");
                }
                
                // The destination is set only on an enabled agent, so it is skipped during a chk4
                // pause.
                if (agent.enabled)
                {
                    agent.destination = target.position;
                }
            }
            // This block runs every frame while the enemy is in range, so the damage call and the
            // Death and LevelFailed invokes repeat each frame.
            if (Vector3.Distance(transform.position, target.position) <= minRange)
            {
                chk1 = true;
                chk2 = true;
                agent.speed = 0;
                dezoom.Zoom(false);
                levelfailedcamera.SetActive(true);
                levelfailedcamera.GetComponent<SmoothLookAt1>().target = target;
                gameObject.GetComponent<Animation>().Play("attack2");
                // Makes the citizen's own Update stop playing act-2.
                target.GetComponent<NavmovementCitizen>().citizenchk2 = true;

                // chk3 turns true when Death runs. After that, the hit_back reaction and the blood
                // are no longer restarted.
                if (!chk3)
                {
                    target.GetComponent<Animation>().Stop("run_panik");
                    target.GetComponent<Animation>().Stop("act-2");
                    target.GetComponent<NavmovementCitizen>().idleanim = false;
                    Debug.Log("hi");
                    target.GetComponent<Animation>().Play("hit_back");
                    blood.SetActive(true);
                }
                // Skipped when no object named Citizen Health exists.
                if (GameObject.Find("Citizen Health") != null)
                {
                    GameObject.Find("Citizen Health").GetComponent<ZombieAttack>().isAttacking = true;
                    GameObject.Find("Citizen Health").GetComponent<ZombieAttack>().CitizenHealth(10);
                }
                Invoke("Death", 1);
                Invoke("LevelFailed", 1.5f);

            }
        }
	}

    public void LevelFailed()
    {
        
        GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().Dia_Failed();
    }
    public void Death()
    {
        chk3 = true;
        if (target != null)
        {
            target.GetComponent<Animation>().Play("death forward");
        }
    }
    void Chkfalse()
    {
        chk4 = false;
        agent.enabled = true;
    }
}
