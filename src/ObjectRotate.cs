/*
 * Spins this object about its local Y axis at speedRotate degrees per second of fixed time.
 */
using UnityEngine;

public class ObjectRotate : MonoBehaviour {
    //variables
    [SerializeField]
    private float speedRotate;

    void FixedUpdate() {
        transform.Rotate(0f, speedRotate * Time.fixedDeltaTime, 0f);
    }
}
