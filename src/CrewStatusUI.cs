/*
 * UI component that caches its sibling dfFollowObject when Start runs and destroys its own
 * GameObject when OnCrewDie is called.
 */
using UnityEngine;

public class CrewStatusUI : MonoBehaviour
{
    public dfFollowObject Follower { get; set; }

    public dfSprite HealthForeground;

	// Use this for initialization
	public void Start ()
    {
        Follower = GetComponent<dfFollowObject>();
    }

    public void OnCrewDie()
    {
        GameObject.Destroy(gameObject);
    }
}
