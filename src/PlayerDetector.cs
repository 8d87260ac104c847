/*
 * Receives trigger-enter callbacks on its object but does nothing with them.
 */
using UnityEngine;

public class PlayerDetector : MonoBehaviour {
    
    private void OnTriggerEnter(Collider other)
    {
       
    }

}
