/*
 * Wraps Google Play Games sign-in and the best-score leaderboard through Unity's Social API. Start
 * activates the platform and, if the stored GPlayLog flag is 1, signs in again without updating
 * any UI. SignIn toggles between signing in and signing out, keeping the GPlayLog and GPLAYNAME
 * preferences and two UI labels in step with the result. SubmitScore does nothing unless the user
 * is signed in, while ShowLeaderBoard first tries to sign in when needed.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GPlayService : MonoBehaviour {

    public UnityEngine.UI.Text gpsNameLogIn;
    public UnityEngine.UI.Text NameLogIn;
    void Start() {
        var config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder()
            .Build();
        GooglePlayGames.PlayGamesPlatform.InitializeInstance(config);
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = false;
        // Activate makes Play Games the Social.Active platform, so the Social.localUser calls
        // below go through it.
        GooglePlayGames.PlayGamesPlatform.Activate();

        if (PlayerPrefs.GetInt("GPlayLog", 0) == 1) {
            Social.localUser.Authenticate((bool obj) => {
            });
        }
    }

    public bool IsSignIn {
        get {
            return Social.localUser.authenticated;
        }
    }

    public void SignIn() {
        // Acts as a toggle: a failed sign-in is treated like signing out and resets the
        // preferences and labels to the anonymous state.
        if (!Social.localUser.authenticated) {
            Social.localUser.Authenticate((bool obj) => {
                if (obj) {
                    PlayerPrefs.SetInt("GPlayLog", 1);
                    gpsNameLogIn.text = "Google Log-Out";
                    NameLogIn.text = Social.localUser.userName;
                    PlayerPrefs.SetString("GPLAYNAME", Social.localUser.userName);
                    PlayerPrefs.Save();
                }
                else {
                    PlayerPrefs.SetInt("GPlayLog", 0);
                    gpsNameLogIn.text = "Google Log-In";
                    NameLogIn.text = "Anonymous";
                    PlayerPrefs.SetString("GPLAYNAME", string.Empty);
                    PlayerPrefs.Save();
                }
            });
        }
        else {
            GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
            PlayerPrefs.SetInt("GPlayLog", 0);
            gpsNameLogIn.text = "Google Log-In";
            NameLogIn.text = "Anonymous";
            PlayerPrefs.SetString("GPLAYNAME", string.Empty);
            PlayerPrefs.Save();
        }
    }

    public void SubmitScore(int score) {
        if (Social.localUser.authenticated) {
            // The report result is ignored, and a failed submit is not retried.
            Social.ReportScore(score, GPGSIds.leaderboard_best_score, delegate(bool success) { });
        }
    }

    public void ShowLeaderBoard() {
        if (Social.localUser.authenticated) {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_best_score);
        }
        else {
            // This path stores the login but leaves the SignIn labels untouched; SettingUIManager
            // rebuilds its labels from GPLAYNAME the next time it is enabled.
            Social.localUser.Authenticate((bool obj) => {
                if (obj) {
                    PlayerPrefs.SetInt("GPlayLog", 1);
                    PlayerPrefs.SetString("GPLAYNAME", Social.localUser.userName);
                    PlayerPrefs.Save();
                    GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_best_score);
                }
                else {
                    PlayerPrefs.SetInt("GPlayLog", 0);
                    PlayerPrefs.SetString("GPLAYNAME", string.Empty);
                    PlayerPrefs.Save();
                }
            });
        }
    }
}
