/*
 * Links the hot object's colliders to holes. An instance with fullCollider set calls EnterHole on
 * the parent HoleScript when it touches a collider whose tag contains Water, which covers Water,
 * HotWater, RockWater and BombWater. An instance without it keeps GameManager's freeFall,
 * inHotWater and inRock flags set while overlapping those colliders and clears them on exit.
 */
using UnityEngine;

public class HotObjectScript : MonoBehaviour
{

    public ParticleSystem iceBreak;

    public bool fullCollider;



    private void OnTriggerEnter2D(Collider2D col)
    {
        
        if (fullCollider && col.gameObject.tag.Contains("Water"))
        {
            col.gameObject.transform.parent.gameObject.GetComponent<HoleScript>().EnterHole();
            SoundManager.instance.PlopSound();
        }

    }

    private void OnTriggerStay2D(Collider2D col)
    {
        if (!fullCollider)
        {
            if (col.gameObject.tag == "Water")
            {
                GameManager.freeFall = true;
            }
            if (col.gameObject.tag == "HotWater")
            {
                GameManager.inHotWater = true;
                GameManager.freeFall = true;
            }
            if (col.gameObject.tag == "RockWater")
            {
                GameManager.inRock = true;
                GameManager.freeFall = true;
            }
        }
        
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (!fullCollider)
        {
            // Ice-break particles play on leaving plain or hot water, but not rock water.
            if (col.gameObject.tag == "Water")
            {
                GameManager.freeFall = false;
                GameManager.inHotWater = false;
                iceBreak.Play();
            }
            if (col.gameObject.tag == "HotWater")
            {
                GameManager.freeFall = false;
                GameManager.inHotWater = false;
                iceBreak.Play();
            }
            if (col.gameObject.tag == "RockWater")
            {
                GameManager.inRock = false;
                GameManager.freeFall = false;
            }
        }
        

    }
}
