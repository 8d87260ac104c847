/*
 * Drives RevMob ads for the scene: Awake starts a session, and the SDK then calls back into the
 * IRevMobListener methods here. SessionIsStarted creates and shows a banner, prepares a fullscreen
 * ad and, after ten seconds, a rewarded video. Receive, display and click callbacks set flags that
 * ShowFullScreen and ShowReward check before showing. FixedUpdate uses the banner flag to swap in
 * a fresh banner on a timer. Fullscreen ads are released and recreated after each click or close,
 * so each one is shown at most once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdsManager : MonoBehaviour, IRevMobListener {

    private static readonly Dictionary<string, string> REVMOB_APP_IDS = new Dictionary<string, string> {
        {"Android", "YOUR_REVMOB_APP_ID" }
    };
    private RevMob revMob;
    private RevMobBanner banner;
    private RevMobFullscreen fullscren;
    private RevMobFullscreen reward;
    private bool isBannerShow;
    private bool isFullscreenReceive;
    private bool isRewardVideoLoaded;
    /// <summary>
    /// Seconds of fixed time left before the shown banner is replaced; reset to refreshTime on each
    /// swap.
    /// </summary>
    private float refreshCount;

    [SerializeField]
    private float refreshTime;

    private void Awake() {
        isBannerShow = false;
        isFullscreenReceive = false;
        isRewardVideoLoaded = false;
        refreshCount = refreshTime;

        // The session is started with this GameObject's name; banner, fullscren and reward stay
        // null until SessionIsStarted runs.
        revMob = RevMob.Start(REVMOB_APP_IDS, gameObject.name);
    }

    private void FixedUpdate() {
        if (isBannerShow) {
            refreshCount -= Time.fixedDeltaTime;
            // Counts only while a banner is displayed. For example, with refreshTime 30 the banner
            // stays about 30 s, then there is no banner during the 20 s wait in ShowBanner.
            if (refreshCount <= 0) {
                isBannerShow = false;
                refreshCount = refreshTime;
                banner.Hide();
                banner.Release();
                StartCoroutine(ShowBanner());
            }
        }
    }

    private IEnumerator ShowBanner() {
        yield return new WaitForSeconds(20f);
        banner = revMob.CreateBanner();
        banner.Show();
    }

    public void ShowFullScreen() {
        if (fullscren != null && isFullscreenReceive) {
            fullscren.Show();
        }
    }

    public void ShowReward() {
        if (reward != null && isRewardVideoLoaded) {
            reward.Show();
        }
    }

    public void AdDidFail(string revMobAdType) {
    }

    public void AdDidReceive(string revMobAdType) {
        if (revMobAdType.Equals(RevMob.ADTYPE.FULLSCREEN)) {
            isFullscreenReceive = true;
        }
    }

    public void AdDisplayed(string revMobAdType) {
        if (revMobAdType.Equals(RevMob.ADTYPE.BANNER)) {
            isBannerShow = true;
        }
    }

    public void RewardedPreRollDisplayed() {
    }

    public void RewardedVideoCompleted() {
    }

    public void RewardedVideoFinished() {
    }

    public void RewardedVideoLoaded() {
        isRewardVideoLoaded = true;
    }

    public void RewardedVideoNotCompletelyLoaded() {
    }

    public void RewardedVideoStarted() {
    }

    public void SessionIsStarted() {
        banner = revMob.CreateBanner();
        fullscren = revMob.CreateFullscreen();
        banner.Show();
        StartCoroutine(CreateReward());
    }
    private IEnumerator CreateReward() {
        yield return new WaitForSeconds(10f);
        reward = revMob.CreateRewardedVideo();
    }

    public void SessionNotStarted(string message) {
    }

    public void UserClickedInTheAd(string revMobAdType) {
        if (revMobAdType.Equals(RevMob.ADTYPE.BANNER)) {
            isBannerShow = false;
            // A clicked banner is replaced at once; clearing isBannerShow pauses the countdown
            // until AdDisplayed reports the new one.
            banner.Release();
            banner = revMob.CreateBanner();
            banner.Show();
        }
        else if (revMobAdType.Equals(RevMob.ADTYPE.FULLSCREEN)) {
            fullscren.Hide();
            fullscren.Release();
            isFullscreenReceive = false;
            fullscren = revMob.CreateFullscreen();
        }
    }

    public void UserClosedTheAd(string revMobAdType) {
        if (revMobAdType.Equals(RevMob.ADTYPE.FULLSCREEN)) {
            fullscren.Hide();
            fullscren.Release();
            fullscren = revMob.CreateFullscreen();
            isFullscreenReceive = false;
        }
    }

    public void VideoFinished() {
    }

    public void VideoLoaded() {
    }

    public void VideoNotCompletelyLoaded() {
    }

    public void VideoStarted() {
    }
}
