using UnityEngine;

/// <summary>
/// Plays a cutscene on its object frame by frame, then removes itself.
/// </summary>
public class CutSceneRunner : MonoBehaviour
{
    public CutSceneOps.CutScene Cutscene { get; set; }

    public void Update()
    {
        if (Cutscene.Update(Time.deltaTime))
        {
            Destroy(this);
        }
    }
}
