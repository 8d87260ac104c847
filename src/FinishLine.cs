using UnityEngine;

public class FinishLine : MonoBehaviour
{
    /// <summary>
    /// Logs a message when a collider tagged Wall enters.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Wall")
        {
            Debug.Log("wall");
        }
    }


}
