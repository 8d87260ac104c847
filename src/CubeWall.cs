/*
 * When the player enters this wall cube during PLAY, it reports the cube's index to WallCheck,
 * plays the game-over sound and, after the next physics step, swaps in the hit material and ends
 * the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CubeWall : MonoBehaviour
{
    [SerializeField]
    int index;
    WallCheck wall;
    GameManager gManager;
    SoundManager sManager;
    // Start is called before the first frame update
    void Start()
    {
        wall = FindObjectOfType<WallCheck>();
        gManager = FindObjectOfType<GameManager>();
        sManager = FindObjectOfType<SoundManager>();
    }

    public int Index

    {
        get
        {
            return index;
        }
    }



    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player" && GameManager.CurrentGameState == GameManager.GameState.PLAY)
        {
            wall.HitCube(index);

            sManager.GameOverSound.Play();

            StartCoroutine(ChangeColor());
        }



    }

    IEnumerator ChangeColor()
    {
        yield return new WaitForFixedUpdate();

        GetComponent<Renderer>().material = wall.HitMaterial;
        // The state is checked again because it may have left PLAY during the wait, and then
        // EndGame is not called a second time.
        if (GameManager.CurrentGameState == GameManager.GameState.PLAY)
        {
            gManager.EndGame();
        }
    }

}
