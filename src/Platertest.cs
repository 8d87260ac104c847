/*
 * Rolls a 0.5-unit cube over its bottom edge when D or A is pressed. RotateCube parents the cube
 * to a pivot on that edge, FixedUpdate advances the angle and Update applies it to the pivot. At
 * 180 degrees the cube is unparented and its rotation reset.
 */
using UnityEngine;

public class Platertest : MonoBehaviour {

    Transform rotator;
    bool rotating;
    float angle;
    Vector3 rotationAxis2;
    private float speed = 5f;
    private float halfCubeSize = 0.25f;
    // Use this for initialization
    void Start() {
        rotator = new GameObject("Rotator").transform;
    }

    // Update is called once per frame
    void Update() {
        if (!rotating) {
            if (Input.GetKeyDown(KeyCode.D)) {
                rotating = true;
                RotateCube(Vector3.right * halfCubeSize, Vector3.forward);
            }
            else if (Input.GetKeyDown(KeyCode.A)) {
                rotating = true;
                RotateCube(-Vector3.right * halfCubeSize, -Vector3.forward);
            }
        }
        else {
            // angle can overshoot 180 in FixedUpdate, so it is clamped here.
            rotator.rotation = Quaternion.AngleAxis(Mathf.Min(angle, 180f), rotationAxis2);
        }
    }

    void FixedUpdate() {
        if (rotating) {
            if (angle < 180f) {
                // 90 * speed gives 450 degrees per second, so 180 degrees take about 0.4 s.
                angle += Time.fixedDeltaTime * 90f * speed;
            }
            else {
                transform.rotation = Quaternion.identity;
                transform.parent = null;
                rotating = false;
            }
        }
    }

    void RotateCube(Vector3 refPoint, Vector3 rotationAxis) {
        rotator.localRotation = Quaternion.identity;
        // The pivot sits halfCubeSize below the centre and halfCubeSize to the side, which puts it
        // on the edge the cube turns about.
        rotator.position = transform.position - (Vector3.up * halfCubeSize) + refPoint;
        transform.parent = rotator;

        angle = 0;
        rotationAxis2 = rotationAxis;
    }
}
