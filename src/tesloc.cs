using UnityEngine;

/// <summary>
/// Every method is empty, so attaching this changes no behaviour.
/// </summary>
public class tesloc : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter(Collider col)
    {
    }
}
