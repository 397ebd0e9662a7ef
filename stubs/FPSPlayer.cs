// Stand-in for the level's player asset (FPSPlayer): only the hit points the scripts read and
// restore; it moves and shoots nothing.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public static FPSPlayer instance;
    public float hitPoints;

    void Awake()
    {
        instance = this;
    }
}
