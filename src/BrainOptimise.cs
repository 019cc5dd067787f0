/*
 * Switches a Brain's costly parts off and back on. The constructor sets InSleepMode to true while
 * the backing field is still false, so each new instance starts asleep. Asleep means the Animator
 * and TouchController are disabled, the Sight object is hidden, and ActorController is turned off
 * after its state is saved. Waking restores that saved state and re-enables the rest.
 */
using UnityEngine;

public class BrainOptimise
{
    public BrainOptimise( Brain brain )
    {
        _brain = brain;
        InSleepMode = true;
    }	

    public bool InSleepMode
    {
        get
        {
            return _amIInSleepMode;
        }
        set
        {
            // Only a real change acts; assigning the current value again does nothing.
            bool prevValue = _amIInSleepMode;
            _amIInSleepMode = value;

            if ( _amIInSleepMode && prevValue != _amIInSleepMode)
            {
                _brain.Animator.enabled = false;
                _brain.Sight.gameObject.SetActive( false );

                // Saved so that waking restores ActorController as it was; e.g. a controller that
                // was already off before sleep stays off after waking.
                _prevActorControllerValue = _brain.ActorController.enabled;
                _brain.ActorController.enabled = false;

				if ( _brain.TouchController != null )
                {
					_brain.TouchController.enabled = false;
                }


            }
            else if ( !_amIInSleepMode && prevValue != _amIInSleepMode)
            {
                _brain.Animator.enabled = true;
                _brain.Sight.gameObject.SetActive( true );

                _brain.ActorController.enabled = _prevActorControllerValue;

                if ( _brain.TouchController != null )
                {
					// Unlike ActorController, TouchController is turned back on whatever its state
					// was before sleeping.
					_brain.TouchController.enabled = true;
                }

                
            }
        }
    }

    public float TimeSpentOffScreen
    {
        get { return _timeSpentOffScreen; }
        set { _timeSpentOffScreen = value; }
    }

    internal Brain _brain;
    internal bool _amIInSleepMode;
    internal float _timeSpentOffScreen;

    bool _prevActorControllerValue = true;
}
