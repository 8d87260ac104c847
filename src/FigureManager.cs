/*
 * Runs the sequence of figures. NewFigure hides the diamond, destroys the previous figure, moves
 * the wall back to z 50 and starts CreateNewFigures. At the end of the frame that coroutine picks
 * a figure index from one of two lists, lights the squares for every cube except the one to be
 * removed, places the player, cuts the hole in the wall and places a diamond. NewGame must run
 * first, because it fills Alist with every figure index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FigureManager : MonoBehaviour
{
    [SerializeField]
    public WallCheck wall;
    public PlayerController player;
    public List<Figure> figures;

    public DiamondManager dManager;
    List<Figure> doneFigures;

    Figure currentFigures;

    float cnt;
    bool sideA = true;

    float totalcnt = 1f;
    /// <summary>
    /// Each chosen index moves from the list in use to the other one, and sideA flips when the list
    /// in use empties, so every figure appears once per pass before any repeats.
    /// </summary>
    List<int> Alist, Blist;

    ScoreManager sManager;
    [SerializeField]
    List<GameObject> square;

    [SerializeField]
    FigureHolder cubesFigures;



    // Start is called before the first frame update
    void Start()
    {

        doneFigures = new List<Figure>();
        sManager = FindObjectOfType<ScoreManager>();
        currentFigures = null;
        Alist = new List<int>();
        Blist = new List<int>();

    }




    public void NewFigure()
    {


        dManager.HideDiamond();

        if (currentFigures != null)
        {
            currentFigures.DestroyMe();

        }

        wall.PosZ = 50f;
        wall.gameObject.transform.position = new Vector3(0, 0, wall.PosZ);

        StartCoroutine(CreateNewFigures());
    }

    IEnumerator CreateNewFigures()
    {
        // By the end of the frame the figure passed to Destroy in NewFigure has been removed, so
        // it is gone before the new one is instantiated.
        yield return new WaitForEndOfFrame();

        if (sideA)
        {
            int n;

            if (sManager.TotalScore <= 3)
            {
                // While the score is three or less, only the first twenty positions of Alist can
                // be drawn; with 35 entries, n falls in 0 to 19.
                n = Random.Range(0, Mathf.Min(20, Alist.Count));
            }
            else
            {
                n = Random.Range(0, Alist.Count);
            }

            currentFigures = Instantiate(figures[Alist[n]]);
            currentFigures.gameObject.SetActive(true);

            cubesFigures.CurrentFigure = currentFigures.gameObject;


            // Runs over childCount but indexes the CubeFigure array, so it assumes one CubeFigure
            // for each direct child.
            for (int i = 0; i < currentFigures.transform.childCount; i++)
            {
                int num = currentFigures.GetComponentsInChildren<CubeFigure>()[i].Index;


                // Skipping the cube to be removed leaves its square dark, so the lit squares show
                // the figure without that cube.
                if (currentFigures.CubeToDisable != currentFigures.GetComponentsInChildren<CubeFigure>()[i])
                {
                    square[num].SetActive(true);
                }

            }

            PositionPlyer(currentFigures.PlayerPosition);
            wall.MakeAHole(currentFigures.CubeNumbers, currentFigures.SpeedToAdd);


            Blist.Add(Alist[n]);
            Alist.RemoveAt(n);
            if (Alist.Count <= 0)
            {
                sideA = false;
            }
        }
        else
        {
            int n = Random.Range(0, Blist.Count);

            currentFigures = Instantiate(figures[Blist[n]]);
            currentFigures.gameObject.SetActive(true);
            cubesFigures.CurrentFigure = currentFigures.gameObject;

            for (int i = 0; i < currentFigures.transform.childCount; i++)
            {
                int num = currentFigures.GetComponentsInChildren<CubeFigure>()[i].Index;
                if (currentFigures.CubeToDisable != currentFigures.GetComponentsInChildren<CubeFigure>()[i])
                {
                    square[num].SetActive(true);
                }
            }
            PositionPlyer(currentFigures.PlayerPosition);
            wall.MakeAHole(currentFigures.CubeNumbers, currentFigures.SpeedToAdd);

            Alist.Add(Blist[n]);
            Blist.RemoveAt(n);

            if (Blist.Count <= 0)
            {
                sideA = true;
            }
        }
        dManager.CreateDiamond(currentFigures.DiamondPointY);
    }

    public void HideCubes()
    {

        for (int i = 0; i < square.Count; i++)
        {
            if (square[i].activeInHierarchy)
            {
                square[i].SetActive(false);
            }
        }

    }


    public void PositionPlyer(Vector3 pos)
    {
        player.RePosition(pos);
    }

    public Figure CurrentFigures
    {
        get
        {
            return currentFigures;
        }
    }



    public void ClearFigure()
    {
        if (currentFigures != null)
        {
            currentFigures.DestroyMe();
        }

    }

    public void NewGame()
    {
        HideCubes();
        for (int i = 0; i < Blist.Count; i++)
        {
            // The Clear calls below leave both lists empty, and Alist is then refilled with 0 to
            // figures.Count minus 1.
            Blist.RemoveAt(i);
        }
        Blist.Clear();
        Alist.Clear();
        sideA = true;

        for (int i = 0; i < figures.Count; i++)
        {
            Alist.Add(i);
        }

        NewFigure();
    }




}
