/*
 * Runs the game-over panel. Each time it is enabled, it saves and shows the best and current
 * scores, switches to game-over music and may show a fullscreen ad. PlayAgain resets the wall,
 * figures and diamonds, moves to the instruction screen and disables the panel, whose OnDisable
 * brings the main music back. The other buttons play a click, and most hand off to settings, the
 * leaderboard or an external page.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverUIManager : MonoBehaviour {
    //variables
    [SerializeField]
    private GameManager gManager;
    [SerializeField]
    private ScoreManager sManager;
    [SerializeField]
    private Text ScoreTxt;
    [SerializeField]
    private Text BestScoreTxt;
    [SerializeField]
    private FigureManager fManager;
    [SerializeField]
    private WallCheck wall;
    [SerializeField]
    private DiamondManager dManager;
    [SerializeField]
    private SoundManager soundManager;
    [SerializeField]
    private GPlayService gplayService;
    [SerializeField]
    private AdsManager adsManager;

    private int fullscreenCnt = 2;
    private int videoCnt = 4;
    private int cnt = 1;

    // Update is called once per frame
    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            PlayAgain();
        }
    }

    void OnEnable() {
        // UpdateBestScore runs first so that BestScore already includes this game's score.
        sManager.UpdateBestScore();
        BestScoreTxt.text = sManager.BestScore.ToString();
        ScoreTxt.text = sManager.TotalScore.ToString();
        soundManager.GameOverBGMusic.Play();
        cnt++;
        // cnt starts at 1, so the first game over shows an ad (cnt becomes 2). After the reset,
        // every second one shows: 0 to 1 skips, 1 to 2 shows.
        if(cnt >= fullscreenCnt) {
            cnt = 0;
            adsManager.ShowFullScreen();
        }
    }

    void OnDisable() {
        soundManager.GameOverBGMusic.Stop();
        soundManager.BgMusic.Play();
    }

    public void PlayAgain() {
        soundManager.ButtonClick.Play();
        wall.NewGame();
        wall.ResetPosition();
        fManager.ClearFigure();
        gManager.SetInstruction();
        dManager.HideDiamond();

        gameObject.SetActive(false);
    }

    public void Settings() {
        soundManager.ButtonClick.Play();
        gManager.SetSettings();
    }

    public void ShareOnFacebook() {
        soundManager.ButtonClick.Play();
    }

    public void MoreGames() {
        soundManager.ButtonClick.Play();
        Application.OpenURL("https://play.google.com/store/search?q=sample%20dev%20team");
    }

    public void PageLike() {
        soundManager.ButtonClick.Play();
        Application.OpenURL("https://www.facebook.com/SampleDevTeam/");
    }

    public void GoogleLeaderBoard() {
        soundManager.ButtonClick.Play();
        gplayService.ShowLeaderBoard();
    }
}
