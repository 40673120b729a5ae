// Stand-in for the Unity engine's standard first-person controller: the game only switches these
// scripts on and off, so they do nothing of their own.
using UnityEngine;

public class FPSInputController : MonoBehaviour { }

public class CharacterMotor : MonoBehaviour { }
