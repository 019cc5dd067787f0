using UnityEngine;

/// <summary>
/// A resource pickup.
/// </summary>
public class SimpleResource : MonoBehaviour
{
    public eResource ResourceType;

    /// <summary>
    /// A direction away from the player on the ground plane (any way when he stands on the
    /// point), tipped up by upwards.
    /// </summary>
    public static Vector3 CalcEjectDir(Vector3 origin, float upwards)
    {
        Vector3 away = origin - MainScript.Main.PlayerObject.transform.position;
        away.y = 0f;
        if (away.magnitude < 0.01f)
        {
            float angle = Random.Range(0f, 2f * Mathf.PI);
            away = new Vector3(Mathf.Cos(angle), 0f, Mathf.Sin(angle));
        }
        away.Normalize();
        away.y = upwards;
        return away.normalized;
    }
}
