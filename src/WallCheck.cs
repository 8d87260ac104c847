/*
 * Moves a wall along negative z each frame in the PLAY or WAIT state; the wall is made of indexed
 * pieces. MakeAHole sets the speed, reactivates every piece and hides those matching each figure
 * cube's Index. HitCube records pieces whose material NewGame restores to normalWall.
 */
using System.Collections.Generic;
using UnityEngine;

public class WallCheck : MonoBehaviour{
    [SerializeField]
    float speed = 14.5f;
    [SerializeField]
    GameObject[] walls;
    /// <summary>
    /// Base speed plus the extra amount; it stays 0 until MakeAHole or SpeedUpWall runs, so the
    /// wall stands still before then.
    /// </summary>
    float speedTotal;
    float posZ;
    public bool stop = false;
    Rigidbody rb;
    List<int> cubeWallHit;
    [SerializeField]
    Material hitMaterial;
    [SerializeField]
    Material normalWall;

	// Use this for initialization
	void Start () {
        cubeWallHit = new List<int>();
        rb = GetComponent<Rigidbody>();
	}
	
	void Update () 
    {
        if (GameManager.CurrentGameState == GameManager.GameState.PLAY || GameManager.CurrentGameState == GameManager.GameState.WAIT)
        {
            // Example: speedTotal 16.5 (14.5 + 2) at 60 fps moves the wall 0.275 units per frame,
            // with x and y forced to 0.
            posZ = transform.position.z + (-speedTotal * Time.deltaTime);
            rb.transform.position = new Vector3(0, 0, posZ);
        }
        
    }

    public void NewGame()
    {
        // An index recorded more than once just gets the same material again.
        for(int i = 0;i < cubeWallHit.Count; i++)
        {
            walls[cubeWallHit[i]].GetComponent<Renderer>().material = normalWall;
        }
        cubeWallHit.Clear();
    }

    public void HitCube(int index)
    {
        cubeWallHit.Add(index);
    }

    public void MakeAHole(CubeFigure[] no,float lSpeed)
    {
        speedTotal = speed + lSpeed;
        EnableAll();
        for(int i = 0;i < no.Length; i++)
        {
            DisableCubewall(no[i].Index);
        }
    }

    public void DisableCubewall(int index)
    {
        walls[index].SetActive(false);
    }

    public void SpeedUpWall(float speedToAdd)
    {
        speedTotal = speed + speedToAdd;
    }
    public void EnableAll()
    {
        for(int i = 0; i < walls.Length; i++)
        {
            if (!walls[i].activeInHierarchy)
            {
                walls[i].SetActive(true);
            }
        }
    }
    public void ResetPosition()
    {
        gameObject.transform.position = new Vector3(0, 0, 50);
    }

    public float PosZ
    {
        get { return  posZ;}
        set { posZ = value; }
    }
    public Material HitMaterial
    {
        get { return hitMaterial;  }
    }
}
