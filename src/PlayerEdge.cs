/*
 * Records, by tag, whether its trigger touches a Cube or a Floor object; other tags leave the
 * value unchanged, and any exit sets NON.
 */
using UnityEngine;

public class PlayerEdge : MonoBehaviour {

    public enum EDGETOUCH { FLOOR, CUBE, NON }
    public EDGETOUCH currentTouch;

    private void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Cube")
        {
            currentTouch = EDGETOUCH.CUBE;
        }else if(col.tag == "Floor")
        {
            currentTouch = EDGETOUCH.FLOOR;
        }
    }

    private void OnTriggerExit(Collider col)
    {
        currentTouch = EDGETOUCH.NON;
    }

}
