using UnityEngine;

/// <summary>
/// Keeps the camera rig on the player.
/// </summary>
public class CameraControlScript : MonoBehaviour
{
    public IsoCamera IsoCamera;

    public void Update()
    {
        transform.position = MainScript.Main.PlayerObject.transform.position;
    }
}
