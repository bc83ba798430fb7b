/*
 * Makes a building see-through while the main camera is inside it. Awake gathers every shared
 * material under this object, including inactive children, and keeps each material's original
 * shader in a parallel list. It then adds a unit trigger box and a ColliderEventComponent, whose
 * enter and exit events drive the swap. Entering switches all materials to the alpha-blend shader
 * at translucenceAphla; exiting puts each original shader back by index and restores full alpha.
 */
using UnityEngine;
using System.Collections.Generic;

//建筑半透明
[ExecuteInEditMode]
public class BuildingTranslucence : MonoBehaviour {

	void Awake() {

        Renderer[] renders = GetComponentsInChildren<Renderer>(true); 
        foreach(Renderer r in renders) {
            // Shared materials are edited in place, so the shader and color change reaches every
            // renderer that uses the same material.
            Material[] mats = r.sharedMaterials;
            materials.AddRange(mats);
            // shaders[i] belongs to materials[i]; TriggerExit relies on this matching order to
            // restore the right shader.
            foreach (Material m in mats) shaders.Add(m.shader);
        }

		BoxCollider boxCollider = gameObject.AddComponent<BoxCollider>();
		boxCollider.hideFlags = HideFlags.DontSave;
		boxCollider.isTrigger = true;
		// A unit box centred on the pivot, sized in local space so the transform's scale sets the
		// real extent.
		boxCollider.size = Vector3.one;
		boxCollider.center = Vector3.zero;
        _colliderEvent = gameObject.AddComponent<ColliderEventComponent>();
        _colliderEvent.hideFlags = HideFlags.DontSave;
        _colliderEvent.onTriggerEnter += TriggerEnter;
        _colliderEvent.onTriggerExit += TriggerExit;

        translucenceShader = Shader.Find("JSWS/Mobile/AlphaBlend");
    }

    #region PROPERTY

    public float translucenceAphla {
        get { return _translucenceAphla; }
        set { _translucenceAphla = value; } 
    }

    public int index {
        get { return _index; }
        set { _index = value; }
    }

    public ColliderEventComponent colliderEvent {
        get { return _colliderEvent; }
    }

    #endregion

    #region TRIGGER_FUNC

    public void TriggerEnter(GameObject go, Collider other) {
        if (other.gameObject.tag == "MainCamera") {
            for (int i = 0; i < materials.Count; i++){
                materials[i].shader = translucenceShader;
                materials[i].color = new Color(materials[i].color.r, materials[i].color.g, materials[i].color.b, translucenceAphla);

            }
        }
    }

    public void TriggerExit(GameObject go, Collider other) {
        if (other.gameObject.tag == "MainCamera") {
            for (int i = 0; i < materials.Count; i++) {
                materials[i].shader = shaders[i];
                materials[i].color = new Color(materials[i].color.r, materials[i].color.g, materials[i].color.b, 1f);

            }
        }
    }

    #endregion

    private List<Material> materials = new List<Material>();

    private List<Shader> shaders = new List<Shader>();

	private ColliderEventComponent _colliderEvent = null;

    private Shader translucenceShader = null;

    [SerializeField]
    private float _translucenceAphla = 0.3f;

    [SerializeField]
    private int _index = 0;

}
