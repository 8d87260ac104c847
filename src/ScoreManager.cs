/*
 * Keeps the current score, the stored best score and the saved diamond count; Start loads the best
 * score and diamond count from PlayerPrefs. NewGame zeroes the score and refreshes both texts.
 * Score and diamond updates defer their text change or save to the next fixed step through
 * coroutines. UpdateBestScore, called from the game-over panel, saves a new best and submits it
 * when the user is signed in.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {
    // Variables
    public Text ScoreText;
    private int score;
    private int bestScore;
    /// <summary>
    /// This is a public field, so a value set on the component in the scene replaces this default
    /// PlayerPrefs key.
    /// </summary>
    public string BESTSCORESTR = "best score";
    public Text DiamondText;
    private int diamond;
    public static string DIAMOND = "diamond";

    public GameObject ScoreUI;

    [SerializeField]
    private GPlayService gplayServices;

    // Use this for initialization
    void Start() {
        diamond = PlayerPrefs.GetInt(DIAMOND, 0);
        bestScore = PlayerPrefs.GetInt(BESTSCORESTR, 0);
    }

    public void NewGame() {
        score = 0;
        ScoreText.text = score.ToString();
        DiamondText.text = diamond.ToString();
    }

    public void UpdateScore(int scoreToAdd) {
        score += scoreToAdd;
        StartCoroutine(UpdateScoreText());
    }

    IEnumerator UpdateScoreText() {
        // Several calls in one step each start a coroutine, but all of them write the latest
        // score.
        yield return new WaitForFixedUpdate();
        ScoreText.text = score.ToString();
    }

    public void UpdateDiamond() {
        diamond++;
        DiamondText.text = diamond.ToString();
        StartCoroutine(SaveDiamond());
    }

    IEnumerator SaveDiamond() {
        yield return new WaitForFixedUpdate();
        PlayerPrefs.SetInt(DIAMOND, diamond);
        PlayerPrefs.Save();
    }

    public int TotalDiamond {
        get {
            return diamond;
        }
        set {
            diamond = value;
        }
    }

    public int TotalScore {
        get {
            return score;
        }
        set {
            score = value;
        }
    }

    public int BestScore {
        get {
            return bestScore;
        }
    }

    public void UpdateBestScore() {
        if (score > bestScore) {
            bestScore = score;
            PlayerPrefs.SetInt(BESTSCORESTR, score);
            PlayerPrefs.Save();
            if (gplayServices.IsSignIn) {
                gplayServices.SubmitScore(bestScore);
            }
        }
    }
}
