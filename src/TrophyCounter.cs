/*
 * An empty component, holding no fields, methods or behaviour.
 */
using UnityEngine;

public class TrophyCounter : MonoBehaviour
{
}
