/*
 * Tracks what one side trigger of the player touches. Objects tagged Cube or floorBox set the
 * touch state, record their x and y, and add one to PlayerController.CubeHit.
 */
using UnityEngine;

public class WallDetector : MonoBehaviour
{
    public static string CUBE = "Cube";
    public static string FLOOR = "floorBox";
    public static string NONE = "None";
    private string currentTouch = NONE;

    public enum SIDE { LEFT, RIGHT, UP , DOWN};
    public SIDE currentSide;
    private Vector3 posCube;
    private PlayerController player;

    private void Start()
    {
        // Uses the first PlayerController found in the scene.
        player = FindObjectOfType<PlayerController>();
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == CUBE || col.tag == FLOOR)
        {
            currentTouch = col.tag;
            player.CubeHit++;
            posCube = new Vector3(col.transform.position.x, col.transform.position.y, 0);
        }
    }

    /// <summary>
    /// Any exit clears the state, even while another tagged collider still overlaps.
    /// </summary>
    private void OnTriggerExit(Collider col)
    {
        currentTouch = NONE;
        posCube = Vector3.zero;
    }
    public void Reset()
    {
        currentTouch = NONE;
        posCube = Vector3.zero;
    }
    public string CurrentTouch
    {
        get { return currentTouch; }
    }

    public Vector3 PosCube
    {
        get { return posCube; }
    }

    public bool IsTouchSomething
    {
        get
        {
            return currentTouch != NONE;
        }
    }
}
