/*
 * A box trigger that reports the player's entry to PlayerScript.Balance, passing itself so the
 * player can later test points with Contains. In the editor, a selected trigger draws an arrow
 * along its forward axis.
 */
using UnityEngine;



[RequireComponent(typeof(BoxCollider))]
public class TriggerBalance : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Awake, so the gizmo draws only after Awake has run.
    /// </summary>
    private BoxCollider _boxCollider;

    /// <summary>
    /// Forces the collider into trigger mode, so the inspector setting does not matter.
    /// </summary>
    public void Awake()
    {
        _boxCollider = gameObject.GetComponent<BoxCollider>();
        _boxCollider.isTrigger = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.layer == Layer.Player)
        {
            PlayerScript player = MainScript.Main.PlayerScript;
            player.Balance(this);
        }
    }

    /// <summary>
    /// Tests the collider's world-space bounds, which are axis-aligned, so a rotated box covers a
    /// larger region than its outline.
    /// </summary>
    public bool Contains(Vector3 point)
    {
        return _boxCollider.bounds.Contains(point);
    }

    // Draw the direction arrow of the trigger
    private void OnDrawGizmosSelected()
    {
        if(_boxCollider != null)
        {
            const float ARROW_LINE_LENGTH = 1f;
            const float ARROW_LINE_WIDTH = 0.1f;
            const float ARROW_TARGET_RATIO = 0.5f;


            // Uses the collider's unscaled size, so the arrow starts half the local depth along
            // forward from the object's position.
            float nZ = _boxCollider.size.z;
            Vector3 triggerEdgeCenter = (gameObject.transform.position + gameObject.transform.forward * nZ * ARROW_TARGET_RATIO); // The starting point of the arrow mid

            Vector3 arrowPoint = triggerEdgeCenter + gameObject.transform.forward * ARROW_LINE_LENGTH;

            Gizmos.DrawLine(triggerEdgeCenter, arrowPoint);
            // The barbs start 0.1 back from the tip and are offset 0.1 to each side.
            Vector3 arrowTarget = arrowPoint - gameObject.transform.forward * ARROW_LINE_WIDTH;

            Gizmos.DrawLine(arrowPoint, arrowTarget - gameObject.transform.right * ARROW_LINE_WIDTH);
            Gizmos.DrawLine(arrowPoint, arrowTarget - gameObject.transform.right * ARROW_LINE_WIDTH * -1f);
        }
    }
}
