/*
 * On click, turns item 180 degrees around y and swaps which of the two faces is active halfway
 * through the turn, so it looks like a card flip.
 */
using UnityEngine;
using System.Collections;

public class SCR_KSciFlipHandler : MonoBehaviour
{

    private bool rotFlag;
    public GameObject cardFront;
    public GameObject cardReverse;
    public GameObject item;
    public float timeFlip;
    public GameObject itemShow;
    public GameObject itemHide;

    
    IEnumerator OnClick()
    {    
        // The collider stays off until the coroutine ends, so another click cannot start an
        // overlapping flip.
        collider.enabled = false;

        iTween.RotateAdd(item, iTween.Hash("y", 180, "time", timeFlip, "easetype", "linear"));
        yield return new WaitForSeconds(timeFlip / 2);

        itemHide.SetActive(false);
        itemShow.SetActive(true);

        // Swapping the references means the next click shows what this one hid, so repeated clicks
        // alternate faces.
        GameObject temp = itemHide;
        itemHide = itemShow;
        itemShow = temp;

        // Clicks come back 1.5 × timeFlip after the click; e.g. timeFlip 0.4 gives 0.2 + 0.4 = 0.6
        // s.
        yield return new WaitForSeconds(timeFlip);
        collider.enabled = true;
    }
    
    void OnDestroy(){
        cardFront = null;
        cardReverse = null;
        item = null;
        itemShow = null;
        itemHide = null;
    }
}
