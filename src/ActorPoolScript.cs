using UnityEngine;

public class ActorPoolScript : MonoBehaviour
{
    /// <summary>
    /// The crew member that MainScript.CreateCrew copies.
    /// </summary>
    public GameObject PrefabMaster;
}
