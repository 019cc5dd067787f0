/*
 * A component with nothing in it: no fields and no methods.
 */
using UnityEngine;

public class StoneDoor : MonoBehaviour
{
}
