/*
 * Marks this object's position with a solid cyan sphere, unlike LookPoint's wireframe one.
 */
using UnityEngine;
public class LookTarget : MonoBehaviour {

	void OnDrawGizmos() {
        Gizmos.color = Color.cyan;
        Gizmos.DrawSphere(transform.position, 0.25f);
	}

}
