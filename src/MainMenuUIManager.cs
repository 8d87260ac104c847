/*
 * Main menu buttons: each plays a click sound, then opens instructions or settings (hiding the
 * menu), an external page, or the leaderboard.
 */
using System.Diagnostics;
using UnityEngine;

public class MainMenuUIManager : MonoBehaviour {
    [SerializeField]
    private GameManager gManager;
    [SerializeField]
    private SoundManager soundManager;
    [SerializeField]
    private GPlayService gPlayService;

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            // Escape kills the current process, ending the app at once.
            Process.GetCurrentProcess().Kill();
        }
    }

    public void Play() {
        soundManager.ButtonClick.Play();
        gManager.SetInstruction();
        gameObject.SetActive(false);
    }

    public void Settings() {
        soundManager.ButtonClick.Play();
        // The menu hides itself; SettingUIManager.Home brings it back through SetMainMenu because
        // prevGameState is MAIN at this point.
        gManager.SetSettings();
        gameObject.SetActive(false);
    }

    public void facebookLike() {
        soundManager.ButtonClick.Play();
        Application.OpenURL("https://www.facebook.com/SampleDevTeam/");
    }

    public void GLeaderboard() {
        soundManager.ButtonClick.Play();
        gPlayService.ShowLeaderBoard();
    }
}
