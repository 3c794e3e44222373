/*
 * Draws reset points as an editor gizmo path: each repaint rebuilds the list from child transforms
 * and joins them in hierarchy order.
 */
using UnityEngine;
using System.Collections.Generic;

public class Resetpoints : MonoBehaviour {
    private List<Transform> path;
    private Color rayColor = Color.white;

    void OnDrawGizmos() {
        Gizmos.color = rayColor;
        Transform[] pathTransforms = transform.GetComponentsInChildren<Transform>();
        path = new List<Transform>();

        foreach (Transform pathTransform in pathTransforms) {
            // GetComponentsInChildren includes this object itself, so it is skipped.
            if (pathTransform != transform) {
                path.Add(pathTransform);
            }
        }

        for (int i = 0; i < path.Count; i++) {
            Vector3 position = path[i].position;
            // The first point gets no line or sphere.
            if (i > 0) {
                Vector3 previous = path[i - 1].position;
                Gizmos.DrawLine(previous, position);
                Gizmos.DrawWireSphere(position, 0.1f);
            }
        }
    }
}
