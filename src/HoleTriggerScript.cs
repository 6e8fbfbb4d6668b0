/*
 * Penalises the hot object for leaving a hole it never fell into, and counts holes passed.
 * HoleScript sets enteredThisHole through ChangeBoolean when it resets the hole and when the
 * object enters. OnTriggerExit2D reads the flag when a collider tagged HotObject leaves this
 * trigger.
 */
using UnityEngine;

public class HoleTriggerScript : MonoBehaviour {

    bool enteredThisHole;

    public Animator errorFlashAnimator;
    
    private void OnTriggerExit2D(Collider2D col)
    {
        
        if (col.gameObject.tag == "HotObject")
        {
            
            if (!enteredThisHole)
            {
                if (GameManager.hasCompletedTutorial)
                {
                    GameManager.heatFloat--;
                    GameManager.instance.LoseFlame();
                    
                }
                else
                {
                    GameManager.instance.TutorialMissedHot();
                    GameManager.instance.LoseFlame();
                }
                if (GameManager.heatFloat == 0)
                {

                    GameManager.instance.cameraShake.SetTrigger("Shake");
                    GameManager.currentDeathReason = "Hot";
                }
                errorFlashAnimator.SetInteger("State", 1);
                SoundManager.instance.FailFunction();
            }
            // Counted on every exit, entered or not; from the tenth exit on, SpawnCollectibles
            // runs on each further exit.
            GameManager.holesInteractedWithThisGame++;
            if(GameManager.holesInteractedWithThisGame>= 10)
            {
                GameManager.instance.SpawnCollectibles(false);
            }
        }
    }

    public void ChangeBoolean(bool entered)
    {
        enteredThisHole = entered;
    }
}
