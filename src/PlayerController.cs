/*
 * Moves a cube-shaped player by rolling it a quarter or half turn around one of its edges in the
 * XY plane when Right or Left is called. RotateCube parents the player to a pivot transform, and
 * Update turns that pivot each frame until a WallDetector reports contact through CubeHit.
 * CheckHit then plays the hit sound and sets ischecking. At the end of that frame,
 * CheckingPositionAndHit snaps the player beside the touched block through StopRotate, which
 * unparents it and re-enables input after the next physics step. The rotating and ischecking flags
 * together gate both input and the per-frame turn.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {

    /// <summary>
    /// Pivot created in Start; during a roll the player is its child, so turning it swings the
    /// player around one cube edge.
    /// </summary>
    Transform rotator;
    /// <summary>
    /// True from a successful Right/Left call until Update sees contact; it blocks new input.
    /// </summary>
    bool rotating = false;
    public float angle = 0;
    /// <summary>
    /// Set by CheckHit and cleared by EnableButtons or RePosition; while true, Update does not turn
    /// and input is ignored, so each contact is resolved once.
    /// </summary>
    bool ischecking = false;
    public enum PlayerDirection { LEFT, RIGHT };
    [SerializeField]
    public WallDetector rightDetector;
    [SerializeField]
    public WallDetector leftDetector;
    [SerializeField]
    public WallDetector upperDetector;
    [SerializeField]
    public WallDetector bottomDetector;

    /// <summary>
    /// Upper limit for the applied roll: 90 when a roll starts, raised once to 180 if no contact
    /// occurs before angle passes 100.
    /// </summary>
    float axisAngle = 0f;
    Vector3 angelLeap = new Vector3(0, 0, -360);
    float speed = 7f;
    [SerializeField]
    GameObject playerDetectors;

    /// <summary>
    /// Pivots lie this far from the center; the 0.5 offsets used elsewhere are one full cube width.
    /// </summary>
    float halfCubesize = 0.25f;
    /// <summary>
    /// Number of detector contacts since the last roll started or stopped; WallDetector increments
    /// it through CubeHit.
    /// </summary>
    int cubeHit = 0;
    int floorHit = 0;
    public PlayerDirection PlayerCurrentDirection;

    /// <summary>
    /// Buttons disabled while a roll or relocation is in progress.
    /// </summary>
    public Button[] buttons;
    /// <summary>
    /// Axis set by RotateCube: -forward for Right, forward for Left.
    /// </summary>
    Vector3 rotationAxiss;
    [SerializeField]
    SoundManager sManager;

    public bool Rotating
    {
        get { return rotating;  }
    }

    /// <summary>
    /// Right and Left rely on this pivot existing.
    /// </summary>
    void Start() {
        rotator = new GameObject("Rotator").transform;
    }
    
    /// <summary>
    /// The applied angle is clamped to axisAngle, so the player holds at 90 while angle runs from
    /// 90 to 100.
    /// </summary>
    void Update() 
    {
        if (rotating && !ischecking)
        {
            // Mathf.Round gives whole-degree steps; at 60 fps, 630 * 1/60 = 10.5 rounds to 10
            // because halves round to even, so a 90-degree roll takes 9 frames.
            angle += Mathf.Round(630 * Time.deltaTime);
            rotator.transform.rotation = Quaternion.AngleAxis(Mathf.Min(angle, axisAngle), rotationAxiss);
            
            // Any contact ends the roll: the rotation snaps to 90 when the limit is below 150 and
            // to 180 otherwise, then CheckHit resolves the final position.
            if(cubeHit > 0)
            {
                rotating = false;
                if (axisAngle < 150)
                {
                    angle = 90;
                    rotator.transform.rotation = Quaternion.AngleAxis(angle, rotationAxiss);
                }
                else
                {
                    angle = 180;
                    rotator.transform.rotation = Quaternion.AngleAxis(angle, rotationAxiss);
                }
                CheckHit();
            }
            else
            {
                // No contact yet: once angle passes 100, the limit rises from 90 to 180 so the
                // player tips a second time; at 10 per frame, angle 110 sets axisAngle 180 and the
                // next frame applies 120.
                if (angle > 100 && axisAngle < 180)
                {
                    axisAngle += 90;
                }
            }
            
        }
    }



    /// <summary>
    /// Restarts the hit sound from its beginning and begins resolution; the ischecking guard makes
    /// further calls do nothing until EnableButtons or RePosition clears it.
    /// </summary>
    public void CheckHit()
    {
        if (!ischecking)
        {
            if (sManager.HitSound.isPlaying)
            {
                sManager.HitSound.Stop();
            }
            sManager.HitSound.Play();
            ischecking = true;
            StartCoroutine(StandBy());
        }
       
    }

    /// <summary>
    /// Defers CheckingPositionAndHit to the end of the current frame, after the snapped rotation
    /// set in Update.
    /// </summary>
    IEnumerator StandBy()
    {
        yield return new WaitForEndOfFrame();
        CheckingPositionAndHit();
    }


    /// <summary>
    /// Chooses the final position from the detectors that report contact, using cubeHit and the
    /// snapped angle (90 or 180). Detectors are tested in a fixed order and the first match wins.
    /// If cubeHit is 0 or no branch matches, StopRotate is not called and ischecking stays true.
    /// </summary>
    void CheckingPositionAndHit()
    {
        if (cubeHit == 1)
        {
            // Quarter roll with one contact. A floor contact puts the player at that floor piece's
            // x with y 0. A side cube keeps its x and puts the player half a unit below or above
            // it, on the side the player already occupies. An upper or bottom cube keeps its y and
            // shifts x by half a unit. Example: right detector on a cube at (1, 1) with the player
            // at y 1.2 gives (1, 1.5).
            if (angle < 180)
            {
                if (rightDetector.CurrentTouch == WallDetector.FLOOR)
                {
                    StopRotate(new Vector3(rightDetector.PosCube.x, 0, 0));
                }
                else if (rightDetector.CurrentTouch == WallDetector.CUBE)
                {
                    if (transform.position.y < rightDetector.PosCube.y)
                    {
                        StopRotate(new Vector3(rightDetector.PosCube.x, rightDetector.PosCube.y - 0.5f, 0));
                    }
                    else
                    {
                        StopRotate(new Vector3(rightDetector.PosCube.x, rightDetector.PosCube.y + 0.5f, 0));
                    }
                }
                else if (leftDetector.CurrentTouch == WallDetector.FLOOR)
                {
                    StopRotate(new Vector3(leftDetector.PosCube.x, 0, 0));
                }
                else if (leftDetector.CurrentTouch == WallDetector.CUBE)
                {
                    if (transform.position.y < leftDetector.PosCube.y)
                    {
                        StopRotate(new Vector3(leftDetector.PosCube.x, leftDetector.PosCube.y - 0.5f, 0));
                    }
                    else
                    {
                        StopRotate(new Vector3(leftDetector.PosCube.x, leftDetector.PosCube.y + 0.5f, 0));
                    }
                }
                else if (upperDetector.CurrentTouch == WallDetector.CUBE)
                {
                    if (transform.position.x < upperDetector.PosCube.x)
                    {
                        StopRotate(new Vector3(upperDetector.PosCube.x - 0.5f, upperDetector.PosCube.y, 0));
                    }
                    else
                    {
                        StopRotate(new Vector3(upperDetector.PosCube.x + 0.5f, upperDetector.PosCube.y, 0));
                    }

                }
                else if (bottomDetector.CurrentTouch == WallDetector.CUBE)
                {
                    if (transform.position.x < bottomDetector.PosCube.x)
                    {
                        StopRotate(new Vector3(bottomDetector.PosCube.x - 0.5f, bottomDetector.PosCube.y, 0));
                    }
                    else
                    {
                        StopRotate(new Vector3(bottomDetector.PosCube.x + 0.5f, bottomDetector.PosCube.y, 0));
                    }
                }
            }
            else
            {
                // Half roll: the player ends one cube width past the touched cube along that
                // detector's side, e.g. a right contact at x 1 gives x 1.5.
                if (rightDetector.CurrentTouch == WallDetector.CUBE)
                {
                    StopRotate(new Vector3(rightDetector.PosCube.x + 0.5f, rightDetector.PosCube.y, 0));
                }
                else if(leftDetector.CurrentTouch == WallDetector.CUBE)
                {
                    StopRotate(new Vector3(leftDetector.PosCube.x - 0.5f, leftDetector.PosCube.y, 0));
                }else if (upperDetector.CurrentTouch == WallDetector.CUBE)
                {
                    StopRotate(new Vector3(upperDetector.PosCube.x, upperDetector.PosCube.y + 0.5f, 0));
                }else if (bottomDetector.CurrentTouch == WallDetector.CUBE)
                {
                    StopRotate(new Vector3(bottomDetector.PosCube.x, bottomDetector.PosCube.y - 0.5f, 0));
                }
            }
        }
        else if(cubeHit >= 2)
        {
            // Two or more contacts place the player at a corner, taking one coordinate from a side
            // detector and one from the upper or bottom detector. Near 90, x comes from the side
            // detector; from 160 up the two are swapped. Angles from 150 to 160 match neither
            // range.
            if (angle >= 80 && angle < 150)
            {
                if(rightDetector.IsTouchSomething && upperDetector.IsTouchSomething)
                {
                    StopRotate(new Vector3(rightDetector.PosCube.x, upperDetector.PosCube.y, 0));
                }else if(leftDetector.IsTouchSomething && upperDetector.IsTouchSomething)
                {
                    StopRotate(new Vector3(leftDetector.PosCube.x, upperDetector.PosCube.y, 0));
                }
                else if (rightDetector.IsTouchSomething && bottomDetector.IsTouchSomething)
                {
                    StopRotate(new Vector3(rightDetector.PosCube.x, bottomDetector.PosCube.y, 0));
                }else if(leftDetector.IsTouchSomething && bottomDetector.IsTouchSomething)
                {
                    StopRotate(new Vector3(leftDetector.PosCube.x, bottomDetector.PosCube.y, 0));
                }
            }
            else if (angle >= 160)
            {
                if(rightDetector.IsTouchSomething && upperDetector.IsTouchSomething)
                {
                    StopRotate(new Vector3(upperDetector.PosCube.x, rightDetector.PosCube.y, 0));
                }else if(rightDetector.IsTouchSomething && bottomDetector.IsTouchSomething)
                {
                    StopRotate(new Vector3(bottomDetector.PosCube.x, rightDetector.PosCube.y, 0));
                }
                else if (leftDetector.IsTouchSomething && upperDetector.IsTouchSomething)
                {
                    StopRotate(new Vector3(upperDetector.PosCube.x, leftDetector.PosCube.y, 0));
                }
                else if (leftDetector.IsTouchSomething && bottomDetector.IsTouchSomething)
                {
                    StopRotate(new Vector3(bottomDetector.PosCube.x, leftDetector.PosCube.y, 0));
                }
            }
        }
    }

    /// <summary>
    /// Unparenting keeps the player's world rotation, while the pivot and the detector group return
    /// to identity so the detectors face world axes again. z is forced to 0 and cubeHit is cleared;
    /// input returns only after the next FixedUpdate.
    /// </summary>
    public void StopRotate(Vector3 pos)
    {
        transform.parent = null;

        rotator.transform.localRotation = Quaternion.identity;
        playerDetectors.transform.rotation = Quaternion.identity;
        cubeHit = 0;
        transform.position = new Vector3(pos.x,pos.y, 0);
        StartCoroutine(EnableButtons());
    }

    /// <summary>
    /// The pivot sits at refPoint from the point half a cube below the player's center. It is reset
    /// and moved before parenting, because parenting keeps the player's world position and moving
    /// the pivot afterwards would drag the player. Example: refPoint (0.25, 0) puts the pivot at (x
    /// + 0.25, y - 0.25), the bottom-right edge; (0.25, 0.5) puts it at (x + 0.25, y + 0.25), the
    /// top-right edge.
    /// </summary>
    void RotateCube(Vector3 refPoint, Vector3 rotationAxis)
    {
        //Stop touching buttons while mowing else it wont stop.
        DisableButton();
        rotating = true;
        rotator.transform.localRotation = Quaternion.identity;
        rotator.transform.position = transform.position - (Vector3.up * halfCubesize) + refPoint;
        playerDetectors.transform.rotation = Quaternion.identity;
        transform.parent = rotator;
        angle = 0;
        cubeHit = 0;
        axisAngle = 90;
        rotationAxiss = rotationAxis;
    }

    /// <summary>
    /// Waits for the next FixedUpdate, then restores input and clears ischecking, ending the lock
    /// that CheckHit began.
    /// </summary>
    IEnumerator EnableButtons()
    {
        yield return new WaitForFixedUpdate();
        EnableButton();
        ischecking = false;
    }

    /// <summary>
    /// Places the player at pos with z 0 and clears roll and check state. Unlike StopRotate, it
    /// re-enables buttons at once and leaves cubeHit unchanged.
    /// </summary>
    public void RePosition(Vector3 pos)
    {
        EnableButton();
        playerDetectors.transform.rotation = Quaternion.identity;
        transform.parent = null;
        rotating = false;
        ischecking = false;
        transform.position = new Vector3(pos.x, pos.y, 0);
        angle = 0;
    }

    /// <summary>
    /// WallDetector increments this on each qualifying trigger enter, and Update reads any positive
    /// value as contact.
    /// </summary>
    public int CubeHit
    {
        get { return cubeHit; }
        set { cubeHit = value; }
    }

    /// <summary>
    /// Runs only when idle and unparented. On the floor (y at most 0), a move is refused once x
    /// reaches 1.75. Resting on the bottom rolls over the bottom-right edge, and a right wall is
    /// climbed over the top-right edge. Left or upper contacts pivot on a left-side edge. With no
    /// matching contact, rotating is cleared again, though PlayerCurrentDirection is still updated.
    /// </summary>
    public void Right()
    {
        if (!rotating && !ischecking && transform.parent == null)
        {
            if(transform.position.x < 1.75f || transform.position.y > 0)
            {
                rotating = true;
                PlayerCurrentDirection = PlayerDirection.RIGHT;
                if (bottomDetector.IsTouchSomething && !rightDetector.IsTouchSomething)
                {
                    rotating = true;
                    RotateCube(Vector3.right* halfCubesize, -Vector3.forward);
                }
                else if (rightDetector.IsTouchSomething && !upperDetector.IsTouchSomething)
                {
                    rotating = true;
                    RotateCube((Vector3.right*halfCubesize + Vector3.up * 0.5f), -Vector3.forward);
                }
                else if (leftDetector.IsTouchSomething && !bottomDetector.IsTouchSomething)
                {
                    rotating = true;
                    RotateCube(-Vector3.right* halfCubesize, -Vector3.forward);
                }
                else if (upperDetector.IsTouchSomething && !leftDetector.IsTouchSomething)
                {
                    rotating = true;
                    RotateCube((-Vector3.right*halfCubesize) + (Vector3.up * 0.5f), -Vector3.forward);
                }
                else if (leftDetector.IsTouchSomething && !bottomDetector.IsTouchSomething)
                {
                    rotating = true;
                    RotateCube(-Vector3.right* halfCubesize, -Vector3.forward);
                }
                else
                {
                    rotating = false;
                }
            }
            
        }
    }

    /// <summary>
    /// Mirror of Right: the axis is forward and the floor limit is x -1.75. A bottom contact pivots
    /// at (x - 0.25, y - 0.25), and a left wall at (x - 0.25, y + 0.25).
    /// </summary>
    public void Left()
    {
        if (!rotating && !ischecking)
        {
            if (transform.position.x > -1.75f || transform.position.y > 0)
            {
                if (transform.parent == null)
                {
                    PlayerCurrentDirection = PlayerDirection.LEFT;
                    rotating = true;
                    if (bottomDetector.IsTouchSomething && !leftDetector.IsTouchSomething)
                    {
                        rotating = true;
                        RotateCube(-Vector3.right* halfCubesize, Vector3.forward);
                    }else if (leftDetector.IsTouchSomething && !upperDetector.IsTouchSomething)
                    {
                        rotating = true;
                        RotateCube((-Vector3.right*halfCubesize + Vector3.up * 0.5f), Vector3.forward);
                    }
                    else if(rightDetector.IsTouchSomething && !bottomDetector.IsTouchSomething)
                    {
                        rotating = true;
                        RotateCube(Vector3.right* halfCubesize, Vector3.forward);
                    }else if(!rightDetector.IsTouchSomething && upperDetector.IsTouchSomething)
                    {
                        rotating = true;
                        RotateCube((Vector3.right*halfCubesize + Vector3.up * 0.5f), Vector3.forward);
                    }else if(rightDetector.IsTouchSomething && !bottomDetector.IsTouchSomething)
                    {
                        rotating = true;
                        RotateCube(Vector3.right* halfCubesize, Vector3.forward);
                    }
                    else
                    {
                        rotating = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clears all four detectors, locks input and moves the player to x 100, far outside the ±1.75
    /// movement range; input stays off until EnableButton or RePosition runs.
    /// </summary>
    public void Relocate()
    {
        rightDetector.Reset();
        leftDetector.Reset();
        upperDetector.Reset();
        bottomDetector.Reset();
        //Relocate clearance
        DisableButton();
        transform.position = new Vector3(100, 0, 0);
    }

    /// <summary>
    /// Disabling each Button component makes presses ignored while moving.
    /// </summary>
    public void DisableButton()
    {
        foreach (Button b in buttons)
        {
            b.enabled = false;
        }
    }
    public void EnableButton()
    {
        foreach(Button b in buttons)
        {
            b.enabled = true;
        }
    }
}
