using UnityEngine;

/// <summary>
/// Walking AI that other scripts switch on and off: while the game runs it moves its object forward
/// at speed units per second through its CharacterController.
/// </summary>
public class AIChecking : MonoBehaviour
{
    public float speed = 2;
    CharacterController cc;

    void Start()
    {
        cc = GetComponent<CharacterController>();
    }

    void Update()
    {
        if (!UIScript.isGamePuased && !UIScript.isGameOver && UIScript.isGameStart)
        {
            cc.Move(transform.forward * speed * Time.deltaTime);
        }
    }
}
