/*
 * Marks this object's position in the Scene view with a cyan wire sphere.
 */
using UnityEngine;
public class LookPoint : MonoBehaviour {
    void OnDrawGizmos() {
        Gizmos.color = Color.cyan;
        Gizmos.DrawWireSphere(transform.position, 0.25f);

    }
}
