/*
 * Once the tutorial tablet has been picked up, the player's first entry into this trigger pushes a
 * one-step cutscene that shows the localised workbench message with an accept icon, and then
 * deactivates the trigger. Entries before the pickup do nothing and leave it active.
 */
using CutSceneOps;
using UnityEngine;

public class TutorialWorkbenchApproachTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.layer == Layer.Player && MainScript.Main.Island.TutorialPlayerHasPickedUpTablet)
        {
            MainScript.Main.Cutscene.Cutscene = new CutScene(new ICutSceneOp[]{
                new MessageBox(MainScript.Main.TutorialIsland.WorkbenchApproachMessage, MessageBox.eLocalise.Localise, eControlIcon.Accept)
            }, false);
            // The cutscene is assigned before its state is pushed, so the state runs with this
            // message box.
            MainScript.Main.States.Push(MainScript.Main.Cutscene);

            // Deactivating the trigger stops it from firing again.
            gameObject.SetActive(false);
        }
    }
}
