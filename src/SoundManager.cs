/*
 * Keeps one music object alive across scene loads and sets its AudioSource volume to 0.3 in scenes
 * with a build index above 2, and to 1 otherwise.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    private static SoundManager _instance;

    void Awake()
    {
        if (!_instance)
        {
            _instance = this;
        }
        
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

    }

    void Update()
    {
        if (Application.loadedLevel > 2)
        {
            GetComponent<AudioSource>().volume = 0.3f;
        }

        else
        {
            GetComponent<AudioSource>().volume = 1f;
        }
    }
}
