/*
 * Holds the game over screen's root control and a Timer value.
 */
using UnityEngine;

public class ScreenGameOver : MonoBehaviour
{
    public dfControl Control;
    public float Timer = 3f;
}
