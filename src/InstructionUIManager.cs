/*
 * Instruction screen: enabling it readies the walls for a new run, Play starts the game through
 * GameManager.SetPlay, and Escape returns to the main menu; both exits hide the panel.
 */
using UnityEngine;

public class InstructionUIManager : MonoBehaviour {
    [SerializeField]
    private GameManager gManager;
    [SerializeField]
    private WallCheck wall;
    [SerializeField]
    private SoundManager sManager;

    void OnEnable() {
       wall.EnableAll();
       wall.NewGame();
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            gManager.SetMainMenu();
            gameObject.SetActive(false);
        }
    }

    public void Play() {
        sManager.ButtonClick.Play();
        gManager.SetPlay();
        gameObject.SetActive(false);
    }
}
