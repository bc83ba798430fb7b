/*
 * Draws an icon gizmo at this object's position in the Scene view.
 */
using UnityEngine;

public class CurvePoint : MonoBehaviour {

    private void OnDrawGizmos() {
        Gizmos.DrawIcon(transform.position, "Aperture_CurvePoint.tiff");
    }

}
