/*
 * Records awarded trophies and queues each new one. Update drains the queue, logging every trophy
 * and showing it on screen when the debug flag is set. Init must run before Award or Update, since
 * both collections start null.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Trophies won; each is awarded once, and announced on the next update.
/// </summary>
public class TrophyManager
{
    private HashSet<eTrophy> _awarded;
    private Queue<eTrophy> _toAnnounce;

    public void Init()
    {
        _awarded = new HashSet<eTrophy>();
        _toAnnounce = new Queue<eTrophy>();
    }

    public void Award(eTrophy trophy)
    {
        // Add returns false for a trophy already awarded, so a repeat is never queued again.
        if (_awarded.Add(trophy))
        {
            _toAnnounce.Enqueue(trophy);
        }
    }

    public void Update()
    {
        while (_toAnnounce.Count > 0)
        {
            eTrophy trophy = _toAnnounce.Dequeue();
            Debug.Log("Trophy awarded: " + trophy);
            if (MainScript.Main.DebugTrophyMessagesOnScreen)
            {
                MainScript.Main.Menus.BonusMessage.Show(trophy.ToString());
            }
        }
    }
}
