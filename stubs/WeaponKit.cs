// Stand-in for the sniper weapon kit the game is built on (its gun, damage and score scripts): only
// the members the game's scripts use. The kit's shooting is not rebuilt.
using UnityEngine;

public class GunHanddle : MonoBehaviour
{
    public bool Zoomed;

    /// <summary>Zooms the scope in (true) or out (false).</summary>
    public void Zoom(bool zoom) => Zoomed = zoom;
}

public class DamageManager : MonoBehaviour
{
    public int hp = 100;
}

public class ScoreManager : MonoBehaviour
{
    public int scorePlus;
}
