/*
 * Defines credit entries and the credits screen's references and timing values. The only behaviour
 * is an editor gizmo that shows where credits fade in and out.
 */
using UnityEngine;

/// <summary>
/// Serializable so the list can be edited in the inspector; CustomPrefab lets an entry use its own
/// prefab in place of the default.
/// </summary>
[System.Serializable]
public class Credit
{
    public string Title;
    public string Name;
    public bool LocaliseName;
    public GameObject CustomPrefab;

    //internal stuff
    public bool IsNull;
    public bool Omit;
    
    public Credit(string title, string name)
    {
        Title = title;
        Name = name;
    }
}


public class ScreenCredits : MonoBehaviour
{
    public dfControl Control;
    public dfLabel Title;
    public GameObject PrefabCredit;
    public GameObject CreditLocator;

    public GameObject FadeInGameObject;
    public GameObject FadeOutGameObject;
    public GameObject CenterHang;

    public Credit SonyLocalisationCredits;

    /// <summary>
    /// Placeholder entries that inspector data replaces on the scene object.
    /// </summary>
    public Credit[] Credits = new[]
    {
        new Credit("Title Goes Here", "Name Goes Here"),
        new Credit("Another Title", "Another Name"),
        new Credit("One more title", "Last Name")
    };

    public float WaitOnFinalCredit = 3f;
    public float ExitTime = 1f;

	public float FadeDistance = 1f;
    public float Speed = 5f;

    /// <summary>
    /// Reads the credits music source from the SoundEffectManager singleton on each access.
    /// </summary>
    public AudioSource Music { get { return SoundEffectManager.Instance.BgCredits.Source; } }

    /// <summary>
    /// Spheres mark the fade points; the red lines show FadeDistance below the fade-in point and
    /// above the fade-out point.
    /// </summary>
    public void OnDrawGizmos()
    {
        Gizmos.DrawSphere(FadeInGameObject.transform.position, 0.025f);
        Gizmos.DrawSphere(FadeOutGameObject.transform.position, 0.025f);

        Gizmos.color = Color.red;
        Gizmos.DrawLine(FadeInGameObject.transform.position, FadeInGameObject.transform.position - new Vector3(0, FadeDistance, 0));
        Gizmos.DrawLine(FadeOutGameObject.transform.position, FadeOutGameObject.transform.position + new Vector3(0, FadeDistance, 0));
    }
}
