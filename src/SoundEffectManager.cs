/*
 * Holds sound effects; the most recently awakened instance is reachable through Instance.
 */
using UnityEngine;

public class SoundEffectManager : MonoBehaviour
{
    public static SoundEffectManager Instance { get; private set; }

    public SoundEffect BgCredits;

    public void Awake()
    {
        Instance = this;
    }
}
