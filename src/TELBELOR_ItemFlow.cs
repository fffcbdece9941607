/*
 * Builds a carousel from melee weapon objects already in the scene and animates the items around a
 * selected one. Start reads the highest unlocked level. LoadItems collects the matching objects by
 * name and centers the middle one. OnSliderChange turns a slider value into an index, and
 * moveSlider lays the items out with tweens around it, keeping that item as the current selection.
 */
using UnityEngine;
using System.Collections.Generic;

public class TELBELOR_ItemFlow : MonoBehaviour {

	private int maxWeaponLevel;
    private List<GameObject> items = new List<GameObject>();
    private int currentIndex;
    private float MARGIN_X = 0.05f;
    private float ITEM_W = 0.1f;
    public UISlider uiSlider;
    private GameObject currentSelectedWeapon;

    void Start() {
    	// This must run before LoadItems, whose inner loop takes levels 1 through this value; zero
    	// or less finds no items.
    	maxWeaponLevel = TELBELOR_GameManager.Instance.GetMeleeWeaponLevelUnlocked();
        LoadItems();
    }
   
    private void LoadItems() {
    
    	// Walks enum values below None. Objects not found in the scene are skipped, so items
    	// holds only present weapons, ordered by type and then level.
    	for(TELBELOR_GameManager.MeleeWeaponType i = TELBELOR_GameManager.MeleeWeaponType.TwinBlades; i < TELBELOR_GameManager.MeleeWeaponType.None; i ++){
    		for(int j = 1; j <= maxWeaponLevel; j ++){
    			string weaponObjectName = string.Empty;
    			switch(i){
    				case TELBELOR_GameManager.MeleeWeaponType.TwinBlades:
						weaponObjectName = "Item_TwinBlades_L" + j;
						break;
					case TELBELOR_GameManager.MeleeWeaponType.PlasmaBlades:
						weaponObjectName = "Item_PlasmaBlades_L" + j;
						break;
					case TELBELOR_GameManager.MeleeWeaponType.SerratedBlades:
						weaponObjectName = "Item_SerratedBlades_L" + j;
						break;
    			}
    			
    			GameObject weapon = GameObject.Find(weaponObjectName);
    			if(weapon){
    				items.Add(weapon);
    			}
    		}
    	}
        
        // Starts on the middle item; no index is current yet, so even a lone item is placed and
        // selected.
        currentIndex = -1;
        moveSlider(items.Count / 2);
    }
    
    private void moveSlider(int id) {
        // Repeated slider events for the same index return here, so running tweens are not
        // restarted.
        if (currentIndex == id) return;

        currentIndex = id;

        GameObject item = null;
        for (int i = 0; i < items.Count; i++) {
            float X = 0, Z = 0, RZ = 0;

            // Side items are also pushed 0.06 outward and 0.075 back. For id 2, item 0 gets X =
            // -0.1 - 0.06 = -0.16, Z = 0.075 and a -60 degree turn.
            X = MARGIN_X * (i - id);
            if (i < id) {
                X -= ITEM_W * 0.6f;
                Z = ITEM_W * 3 / 4;
                RZ = -60f;
            } else if (i > id) {
                X += ITEM_W * 0.6f;
                Z = ITEM_W * 3 / 4;
                RZ = 60f;
            } else {
            	Z=0; RZ = 0;
            	// Only the item at id becomes the selection; with no items the loop never runs and
            	// the selection stays null.
            	currentSelectedWeapon = items[i];
            }

            item = items[i];

             float Y = item.transform.position.y;
             Vector3 angles = item.transform.eulerAngles;

            // Each item keeps its current height and tweens X and Z over one second.
            iTween.MoveTo(item, new Vector3(X, Y, Z), 1);
            // RZ goes into the Y euler angle, so items turn about the vertical axis while their X
            // and Z angles stay.
            iTween.RotateTo(item, new Vector3(angles.x, RZ, angles.z), 1);
        }

    }

    public void OnSliderChange(float value) {
        // Example: 5 items and value 0.5 give id 2. Value 1.0 gives the last item.
        int id = Mathf.Clamp((int)(value * items.Count), 0, items.Count - 1);
        moveSlider(id);
    }
    
    public GameObject GetCurrentSelection(){
    	return currentSelectedWeapon;
    }
    
    void OnDestroy(){
    	items = null;
    	uiSlider = null;
    	currentSelectedWeapon = null;
    }
}
