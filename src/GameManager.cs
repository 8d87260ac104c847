/*
 * Holds the game's state machine in static fields so the UI managers can read and set it. It
 * switches panels, the player, and the score and figure managers between menu, instruction, play
 * and game over. Each menu setter records the state it leaves in prevGameState, which
 * SettingUIManager uses to return. EndGame enters WAIT and slows time for a short slow-motion
 * moment; the coroutine then restores time and calls SetGameOver.
 */
using System.Collections;
using UnityEngine;

public class GameManager : MonoBehaviour {
    public enum GameState {
        MAIN,
        PLAY,
        PAUSE,
        GAME_OVER,
        WAIT,
        INSTRUCTION,
        SETTINGS
    }

    //variables
    [SerializeField]
    private WallCheck wall;
    [SerializeField]
    private PlayerController player;
    [SerializeField]
    private FigureManager fManager;
    [SerializeField]
    private ScoreManager sManager;
    [SerializeField]
    private GameObject playerControl;
    [SerializeField]
    private GameObject mainUi;
    [SerializeField]
    private GameObject settingsUI;
    [SerializeField]
    private GameObject gameoverUI;
    [SerializeField]
    private GameObject instructionUI;
    [SerializeField]
    private GameObject scoreUI;
    [SerializeField]
    private SoundManager soundManager;

    private float frameRateDOwn;
    public static GameState CurrentGameState;
    public static GameState prevGameState;
    private float slowNess = 10f;

    // Use this for initialization
    private void Start() {
        // Frame rate, a 480x800 fullscreen resolution and no screen sleep are set once, before the
        // first state change.
        Application.targetFrameRate = 30;
        Screen.SetResolution(480, 800, true);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        SetMainMenu();
    }

    // Update is called once per frame
    private void Update() {

    }

    public void SetMainMenu() {
        prevGameState = CurrentGameState;
        CurrentGameState = GameState.MAIN;
        player.gameObject.SetActive(false);
        mainUi.SetActive(true);
    }

    public void SetPlay() {
        player.gameObject.SetActive(true);
        playerControl.SetActive(true);
        scoreUI.SetActive(true);
        sManager.NewGame();
        fManager.NewGame();
        // Unlike the menu setters, this one does not update prevGameState.
        CurrentGameState = GameState.PLAY;
    }

    public void SetInstruction() {
        prevGameState = CurrentGameState;
        CurrentGameState = GameState.INSTRUCTION;
        instructionUI.SetActive(true);
        player.gameObject.SetActive(false);
    }

    public void SetSettings() {
        prevGameState = CurrentGameState;
        CurrentGameState = GameState.SETTINGS;
        settingsUI.SetActive(true);
    }

    public void EndGame() {
        CurrentGameState = GameState.WAIT;
        player.Relocate();
        // With slowNess 10, timeScale drops to 0.1 and fixedDeltaTime is divided by 10, so physics
        // still steps as often in real time.
        Time.timeScale = 1f / slowNess;
        Time.fixedDeltaTime /= slowNess;
        playerControl.SetActive(false);
        soundManager.BgMusic.Stop();
        StartCoroutine(SlowMo());
    }

    private IEnumerator SlowMo() {
        // WaitForSeconds counts scaled time: 1.5 / 10 = 0.15 s at timeScale 0.1 lasts 1.5 real
        // seconds. The multiply then undoes the earlier divide.
        yield return new WaitForSeconds(1.5f / slowNess);
        Time.timeScale = 1f;
        Time.fixedDeltaTime *= slowNess;

        SetGameOver();
    }

    public void SetGameOver() {
        CurrentGameState = GameState.GAME_OVER;
        gameoverUI.SetActive(true);
        scoreUI.SetActive(false);
    }
}
