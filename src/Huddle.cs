/*
 * A component with no members, so it holds nothing and does nothing.
 */
using UnityEngine;

public class Huddle : MonoBehaviour
{
}
