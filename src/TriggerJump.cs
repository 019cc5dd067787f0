/*
 * A box trigger that makes the player jump when the player enters while facing within 50° of the
 * trigger's forward direction. A selected trigger draws its direction arrow in the editor.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class TriggerJump : MonoBehaviour
{
    /// <summary>
    /// Largest angle in degrees, measured on the horizontal plane, at which a jump is allowed.
    /// </summary>
    private const float AngleToAllowJump = 50f;

    public void Awake()
    {
        BoxCollider boxCollider = GetComponent<BoxCollider>();
        boxCollider.isTrigger = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.layer == Layer.Player)
        {
            PlayerScript player = MainScript.Main.PlayerScript;
            // Check the angle b/w player and trigger
            // if it's valid then jump.
            Vector2 nRight = new Vector2(player.gameObject.transform.forward.x, player.gameObject.transform.forward.z);
            // Both forward vectors lose their y part, so only horizontal facing counts.
            Vector2 nForward = new Vector2(this.gameObject.transform.forward.x, this.gameObject.transform.forward.z);
            // Calculate angle b/w the two vectors.
            float angle = Vector2.Angle(nRight, nForward);
            
            // Vector2.Angle is unsigned and runs 0–180, so facing 40° off to either side jumps and
            // facing 60° off does not; this check runs again on every entry.
            if(angle < AngleToAllowJump)
            {
                player.Jump();
            }
        }
    }

    // Draw the direction arrow of jump trigger
    private void OnDrawGizmosSelected()
    {
        // Fetches the collider on each draw, so the arrow also shows in edit mode.
        BoxCollider boxCollider = gameObject.GetComponent<BoxCollider>();
        if(boxCollider != null)
        {
            const float ARROW_LINE_LENGTH = 1f;
            const float ARROW_LINE_WIDTH = 0.1f;
            const float ARROW_TARGET_RATIO = 0.5f;

            float nZ = boxCollider.size.z;
            Vector3 triggerEdgeCenter = (gameObject.transform.position + gameObject.transform.forward * nZ * ARROW_TARGET_RATIO); // The starting point of the arrow mid

            Vector3 arrowPoint = triggerEdgeCenter + gameObject.transform.forward * ARROW_LINE_LENGTH;

            Gizmos.DrawLine(triggerEdgeCenter, arrowPoint);
            // With an arrow length of 1, this puts the barb base 0.1 behind the tip.
            Vector3 arrowTarget = triggerEdgeCenter + gameObject.transform.forward * ARROW_LINE_LENGTH * 0.9f;

            Gizmos.DrawLine(arrowPoint, arrowTarget - gameObject.transform.right * ARROW_LINE_WIDTH);
            Gizmos.DrawLine(arrowPoint, arrowTarget - gameObject.transform.right * ARROW_LINE_WIDTH * -1f);
        }
    }
}
