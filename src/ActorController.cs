using UnityEngine;

/// <summary>
/// Walks the actor toward its destination, if it has one.
/// </summary>
public class ActorController : MonoBehaviour
{
    public float Speed = 4f;

    public Vector3? Destination { get; set; }

    public void Update()
    {
        if (Destination.HasValue)
        {
            transform.position = Vector3.MoveTowards(transform.position, Destination.Value, Speed * Time.deltaTime);
            if (transform.position == Destination.Value)
            {
                Destination = null;
            }
        }
    }
}
