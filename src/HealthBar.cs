/*
 * Keeps a UI slider on screen above target and, for targets tagged Enemy, shows the DamageManager
 * hp, using the hp read in Start as the bar's maximum. The slider destroys itself once target is
 * gone.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour
{
    public Transform target;
    public float position;

	void Start ()
    {
        if (target != null && target.gameObject.tag == "Enemy")
        {
            gameObject.GetComponent<UnityEngine.UI.Slider>().maxValue = 
                target.GetComponent<DamageManager>().hp;
        }
	}
	
	void Update ()
    {
        if (target != null)
        {
            if (!UIScript.isGamePuased && !UIScript.isGameOver && UIScript.isGameStart)
            {
                // position is a world-space height added to the target's y before the main camera
                // projects the point to the screen.
                Vector3 pos = Camera.main.WorldToScreenPoint(new Vector3(target.transform.position.x,
                    target.transform.position.y + position, target.transform.position.z));
                transform.position = pos;
            }
            if (target.gameObject.tag == "Enemy")
            {
                gameObject.GetComponent<UnityEngine.UI.Slider>().value = target.GetComponent<DamageManager>().hp;
            }
		}


        if (target == null)
        {
            Destroy(gameObject);
        }
	
	}
}
