/*
 * Exposes its inspector-set index; FigureManager uses it to pick a square.
 */
using UnityEngine;

public class CubeFigure : MonoBehaviour
{
    [SerializeField]
    int index;

    public int Index
    {
        get
        {
            return index;
        }
    }


}
