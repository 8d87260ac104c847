/*
 * Stores one GameObject reference that other code can read and replace.
 */
using UnityEngine;

public class FigureHolder : MonoBehaviour {


    GameObject currentFigure;

    public GameObject CurrentFigure
    {
        get { return currentFigure; }
        set { currentFigure = value; }
    }
}
