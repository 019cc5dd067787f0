/*
 * Finds the nearest room to the player within half a hex and sets it as the player's current room,
 * or sets none.
 */
using UnityEngine;

/// <summary>
/// Keeps PlayerScript.CurrentHex on the room the player stands in.
/// </summary>
public class LocationMonitor : MonoBehaviour
{
    public void ManualUpdate()
    {
        MainScript main = MainScript.Main;
        Vector3 player = main.PlayerObject.transform.position;
        HexMetadata current = null;
        // For example, with HexSize 10, only rooms within 5 units count, and past that CurrentHex
        // becomes null.
        float best = main.MapGenerator.HexSize / 2f;
        foreach (GameObject room in main.Island.AxialToRoom.Values)
        {
            float d = Vector3.Distance(room.transform.position, player);
            // The test is <=, so on an equal distance the later room wins.
            if (room && d <= best)
            {
                best = d;
                current = room.GetComponent<HexMetadata>();
            }
        }
        main.PlayerScript.CurrentHex = current;
    }
}
