/*
 * When a collider tagged Reset enters, clears the lit squares, spawns the next figure and adds one
 * point.
 */
using UnityEngine;

public class Clearance : MonoBehaviour
{
    public FigureManager fManager;
    public PlayerController player;

    [SerializeField]
    ScoreManager sManager;
    [SerializeField]
    ParticleSystem particle;

    void OnTriggerEnter(Collider col)
    {

        if (col.tag == "Reset")
        {
            fManager.HideCubes();
            fManager.NewFigure();
            sManager.UpdateScore(1);

        }

    }
}
