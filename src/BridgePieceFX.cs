/*
 * Declares an empty component type with no members beyond MonoBehaviour.
 */
using UnityEngine;

public class BridgePieceFX : MonoBehaviour
{
}
