/*
 * Marks this object's position with a magenta wire sphere, set apart from the cyan markers.
 */
using UnityEngine;
public class MovePoint : MonoBehaviour {
	void OnDrawGizmos() {
        Gizmos.color = Color.magenta;
        Gizmos.DrawWireSphere(transform.position, 0.25f);
	}
}
