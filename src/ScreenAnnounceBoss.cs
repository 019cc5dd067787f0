/*
 * Holds inspector references for a screen: a root control, a name label and a backing control.
 */
using UnityEngine;

public class ScreenAnnounceBoss : MonoBehaviour
{
    public dfControl Control;
    public dfLabel BossName;
    public dfControl Backing;
}
