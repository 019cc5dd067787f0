/*
 * Component that only holds a Projector reference assigned in the inspector.
 */
using UnityEngine;

public class Canonball : MonoBehaviour
{
    public Projector Projector;
}
