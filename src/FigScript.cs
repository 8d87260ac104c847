/*
 * Holds per-figure player positions, speed values and diamond heights set in the inspector; Start
 * fills the private figure list with thirty zero entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class FigScript : MonoBehaviour
{
    public List<Vector2> playerPos;

    public float[] speedToAdd;


    [SerializeField]
    float[] diamondPointY;

    /// <summary>
    /// Initialized at declaration, so Start appends to an empty list and the thirty zeros are its
    /// only contents.
    /// </summary>
    List<int> figure = new List<int>();
    // Start is called before the first frame update
    void Start()
    {


        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);
        figure.Add(0);




    }

    // Update is called once per frame
    void Update()
    {

    }
}
