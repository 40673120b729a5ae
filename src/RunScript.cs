/*
 * Restarts the request to play the legacy run animation on every frame.
 */
using UnityEngine;

public class RunScript : MonoBehaviour {
   
    Animation anim;
    void Start()
    {
        anim = gameObject.GetComponent<Animation>();
    }

    void Update()
    {
            anim.Play("run");
    }
}
