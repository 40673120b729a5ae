using UnityEngine;

/// <summary>
/// Gunman's gun, fired by FollowPlayer1 each frame in range: one shot per firerate seconds, the flash
/// shown in the frame of a shot and hidden otherwise. FollowPlayer1 asks for the damage itself.
/// </summary>
public class EnemyShooting1 : MonoBehaviour
{
    public float firerate = 1;
    public GameObject flash;
    float nextfire;

    public void Shooting()
    {
        if (Time.time > nextfire)
        {
            nextfire = Time.time + firerate;
            flash.SetActive(true);
        }
        else
        {
            flash.SetActive(false);
        }
    }
}
