/// <summary>
/// One step of a cutscene. Begin runs once when the step is reached; Update runs each frame from
/// then on and tells when the step is done.
/// </summary>
public interface ICutSceneOp
{
    void Begin();

    bool Update(float dt);
}
