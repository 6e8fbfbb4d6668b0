/*
 * Drives one entry of a scrolling selection list for burners, steelbars or maps. Each frame it
 * measures the element's distance from the screen centre, horizontally for burners and steelbars
 * and vertically for maps. Within 180 it fires once: it selects the burner or steelbar in
 * GameManager, saving it when owned, or starts a map child's animation. The playAnim latch keeps
 * it from firing again until the element moves back out of range.
 */
using UnityEngine;

public class ListElement : MonoBehaviour {

    public bool thisElementHasBurner;
    public bool thisElementHasSteelbar;
    public bool thisElementHasMap;
    public GameObject animReadyChecker;

    public bool playAnim;
    float middleOfScreenX;
    float middleOfScreenY;
    public GameObject mapHolder;


    float distanceLimit;
    int siblingIndex;

    private void Awake()
    {
        // Only the first sibling starts armed, so it can fire without first leaving the centre;
        // the others arm the first time they are out of range. siblingIndex also serves as the
        // selection index.
        siblingIndex = gameObject.transform.GetSiblingIndex();
        playAnim = false;
        if(siblingIndex == 0)
        {
            playAnim = true;
        }

        // The centre is read once in Awake and is not updated if the screen size changes later.
        middleOfScreenX = Screen.width / 2;
        middleOfScreenY = Screen.height / 2;
        distanceLimit = 180;
    }

    void Update () {
        float distance = 0;
        if (thisElementHasBurner)
        {
            distance = Mathf.Abs(transform.position.x - middleOfScreenX);
        }

        if (thisElementHasSteelbar)
        {

            distance = Mathf.Abs(transform.position.x - middleOfScreenX);

        }
        if (thisElementHasMap)
        {
            distance = Mathf.Abs(transform.position.y - middleOfScreenY);
        }
        if (distance < distanceLimit)
        {
            if (playAnim)
            {
                if (thisElementHasBurner)
                {
                    GameManager.selectedBurner = siblingIndex;
                    GameManager.instance.UpdateBurner();
                    // Ownership strings hold one character per item; only items whose character is
                    // 'b' are saved as the player's choice.
                    if (PlayerPrefs.GetString("burnerOwnage")[GameManager.selectedBurner] == 'b')
                    {
                        PlayerPrefs.SetInt("SavedBurner", GameManager.selectedBurner);
                    }
                    playAnim = false;
                    gameObject.GetComponent<Animator>().SetInteger("State",1);

                    SoundManager.instance.SpinClickFunction();
                }

                if (thisElementHasSteelbar)
                {
                    GameManager.selectedSteelbar = siblingIndex;
                    GameManager.instance.UpdateSteelbar();
                    if (PlayerPrefs.GetString("steelbarOwnage")[GameManager.selectedSteelbar] == 'b')
                    {
                        PlayerPrefs.SetInt("SavedSteelbar", GameManager.selectedSteelbar);
                    }
                    playAnim = false;
                    gameObject.GetComponent<Animator>().SetInteger("State", 1);

                    SoundManager.instance.SpinClickFunction();
                }

                if (thisElementHasMap && animReadyChecker.activeInHierarchy)
                {

                    playAnim = false;
                    // The map animation is on the eighth child of the first child and plays only
                    // if that object is active.
                    if (gameObject.transform.GetChild(0).GetChild(7).gameObject.activeInHierarchy)
                    {
                        gameObject.transform.GetChild(0).GetChild(7).GetComponent<Animator>().SetInteger("State", 1);
                    }
                }
            }
        }
        else
        {
            if (thisElementHasBurner)
            {
                if (transform.position.x > middleOfScreenX)
                {
                    // Out of range, burners and steelbars return to animator state 0 on either
                    // side, and every element is rearmed.
                    gameObject.GetComponent<Animator>().SetInteger("State",0);
                }
                else
                {
                    gameObject.GetComponent<Animator>().SetInteger("State",0);
                }

            }

            if (thisElementHasSteelbar)
            {
                if (transform.position.x > middleOfScreenX)
                {
                    gameObject.GetComponent<Animator>().SetInteger("State", 0);
                }
                else
                {
                    gameObject.GetComponent<Animator>().SetInteger("State", 0);
                }

            }

            if (thisElementHasMap)
            {
                
            }


            

            playAnim = true;
            
        }
    }
}
