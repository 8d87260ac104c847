/*
 * Describes one wall figure made of CubeFigure children. OnEnable picks one entry of
 * cubesToDisable at random, and that same index also selects the playerPos and speedToAdd entries,
 * so both arrays need at least as many entries as cubesToDisable. FigureManager reads the chosen
 * cube, position and speed to place the player and cut the hole.
 */
using System.Collections.Generic;
using UnityEngine;

public class Figure : MonoBehaviour
{
    [SerializeField]
    CubeFigure[] cubesToDisable;

    CubeFigure[] cubeNumbers;

    public List<Vector2> playerPos;

    [SerializeField]
    float[] speedToAdd;

    FigureManager fManager;


    [SerializeField]
    float[] diamondPointY;

    Vector3 posCubeSelected;

    public int index;

    CubeFigure cubeToDisable;

    public CubeFigure CubeToDisable
    {
        get
        {
            return cubeToDisable;
        }
    }
    // Start is called before the first frame update
    void Start()
    {



        // Replaces the inspector values with eight zeros; Start runs later than OnEnable, so reads
        // made right after instantiation still see the serialized array.
        diamondPointY = new float[] { 0, 0, 0, 0, 0, 0, 0, 0 };



    }
    private void OnEnable()
    {
        fManager = FindObjectOfType<FigureManager>();

        cubeNumbers = gameObject.transform.GetComponentsInChildren<CubeFigure>();

        index = Random.Range(0, cubesToDisable.Length);
        cubeToDisable = cubesToDisable[index];
    }



    public void PositionPlayer()
    {

        fManager.PositionPlyer(playerPos[index]);
        // Caches where the chosen cube sits so PosCubeSelected can report it later.
        posCubeSelected = cubesToDisable[index].transform.position;
    }

    public void ShowHiddenCube()
    {
        cubesToDisable[index].gameObject.SetActive(true);
    }

    public Vector3 PlayerPosition
    {
        get
        {
            // playerPos holds Vector2 values, so the returned Vector3 has z equal to zero.
            return playerPos[index];
        }
    }

   public CubeFigure[] CubeNumbers
    {
        get
        {
            return cubeNumbers;
        }
    }

    public float SpeedToAdd
    {
        get
        {
            return speedToAdd[index];
        }
    }

    public float[] DiamondPointY
    {
        get
        {
            return diamondPointY;
        }
    }

    public Vector3 PosCubeSelected

    {
        get
        {
            return posCubeSelected;
        }
    }



    public void DestroyMe()
    {
        Destroy(gameObject);
    }
}
