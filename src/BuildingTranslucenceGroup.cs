/*
 * Spreads translucence over a group: each direct child gets its own BuildingTranslucence, or this
 * object does when it has no children. Each item is numbered, given the group's alpha, and has its
 * collider events also routed here, where the item matching the event's GameObject is looked up
 * and its trigger handler called.
 */
using UnityEngine;
using System.Collections.Generic;

//群体半透明控制
[ExecuteInEditMode]
public class BuildingTranslucenceGroup : MonoBehaviour {

	void Awake() {

		if (transform.childCount == 0)
        {
			// AddComponent runs the item's Awake on an active object, so colliderEvent exists
			// before the loop below subscribes to it.
			BuildingTranslucence c = gameObject.AddComponent<BuildingTranslucence>();
            buildingTranslucenceItems.Add(c);
        }
        else
        { 
			for (int i = 0; i < transform.childCount; i++) {
				Transform child = transform.GetChild(i);
				BuildingTranslucence c = child.gameObject.AddComponent<BuildingTranslucence>();
                buildingTranslucenceItems.Add(c);
			}
		}
		
		for(int i = 0; i < buildingTranslucenceItems.Count; i++) {
            buildingTranslucenceItems[i].hideFlags = HideFlags.DontSave;
            // Index follows child order; for example, three children get 0, 1 and 2.
            buildingTranslucenceItems[i].index = i;
            buildingTranslucenceItems[i].translucenceAphla = _translucenceAphla;
            buildingTranslucenceItems[i].colliderEvent.onTriggerEnter += onTriggerEnter;
            buildingTranslucenceItems[i].colliderEvent.onTriggerExit += onTriggerExit;
        }
    }

    #region COLLIDER_EVENT

    void onTriggerEnter(GameObject go, Collider other) {
        BuildingTranslucence btranslucence = GetBuildingTranslucenceItem(go);
        if (btranslucence != null)
            btranslucence.TriggerEnter(go, other);
    }
                        
    void onTriggerExit(GameObject go, Collider other) {
        BuildingTranslucence btranslucence = GetBuildingTranslucenceItem(go);
        if (btranslucence != null)
            btranslucence.TriggerExit(go, other);
    }

    /// <summary>
    /// Linear search by GameObject; returns null when no item matches, and the handlers then do
    /// nothing.
    /// </summary>
    BuildingTranslucence GetBuildingTranslucenceItem(GameObject go) {
        for (int i = 0; i < buildingTranslucenceItems.Count; i++) {
            if (buildingTranslucenceItems[i].gameObject == go)
                return buildingTranslucenceItems[i];
        }
        return null;
    }

    #endregion

    [SerializeField]
    private float _translucenceAphla = 0.3f;

    private List<BuildingTranslucence> buildingTranslucenceItems = new List<BuildingTranslucence>();
    
}
