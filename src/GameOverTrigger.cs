/*
 * When an object on the player layer enters this trigger, it hides the player, readies the crew to
 * move island and adds a GameOverTransOut component to the island's GameObject.
 */
using UnityEngine;

public class GameOverTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.layer == Layer.Player)
        {
            MainScript.Main.PlayerScript.EndOfGameHidePlayer();
            MainScript.Main.PlayerScript.GetCrewReadyToMoveIsland();
            MainScript.Main.Island.gameObject.AddComponent<GameOverTransOut>();
        }
    }
}
