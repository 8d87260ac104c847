using UnityEngine;

public class CubeStatic : MonoBehaviour
{
    /// <summary>
    /// Start is called before the first frame update
    /// </summary>
    void Start()
    {

    }

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update()
    {

    }

    void OnCollisionEnter(Collision col)
    {
    }

    void OnCollisionExit(Collision col)
    {
    }


}
