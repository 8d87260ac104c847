/*
 * Settings panel: when enabled, it labels the Google and Facebook buttons from the sign-in state
 * and the stored names. Home or Escape closes it and returns according to
 * GameManager.prevGameState.
 */
using UnityEngine;

public class SettingUIManager : MonoBehaviour {
    [SerializeField]
    private GameManager gManager;
    [SerializeField]
    private SoundManager soundManager;
    [SerializeField]
    private GPlayService gplayService;

    [SerializeField]
    private UnityEngine.UI.Text gName;
    [SerializeField]
    private UnityEngine.UI.Text gLabel;
    [SerializeField]
    private UnityEngine.UI.Text fbName;
    [SerializeField]
    private UnityEngine.UI.Text fbLabel;

    // Update is called once per frame
    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            Home();
        }
    }

    void OnEnable() {
        if (gplayService.IsSignIn) {
            gLabel.text = "Google Log-Out";
            // gName keeps whatever text it had while signed out; only the signed-in case rewrites
            // it.
            gName.text = PlayerPrefs.GetString("GPLAYNAME", "Anonymous");
        }
        else {
            gLabel.text = "Google Log-In";
        }

        if (PlayerPrefs.GetInt("FBLOG", 0) == 1) {
            fbLabel.text = "Facebook Log-Out";
            fbName.text = PlayerPrefs.GetString("FBNAME", string.Empty);
        }
        else {
            fbLabel.text = "Facebook Log-In";
        }
    }

    public void Home() {
        soundManager.ButtonClick.Play();
        if (GameManager.prevGameState == GameManager.GameState.MAIN) {
            gManager.SetMainMenu();
        }
        else if (GameManager.prevGameState == GameManager.GameState.GAME_OVER) {
            GameManager.CurrentGameState = GameManager.prevGameState;
        }

        
        gameObject.SetActive(false);
    }
}
