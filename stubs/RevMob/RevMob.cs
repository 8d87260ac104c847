// Stand-in for the RevMob ad SDK for Unity: it shows no ads, it prints what it would show. As the
// SDK does, it calls the listener on the object named at Start back in a later frame, never
// inside the call. The host hands it the player's clicks and closes on the ads that it shows.
using System;
using System.Collections.Generic;
using UnityEngine;

public interface IRevMobListener
{
    void AdDidFail(string revMobAdType);
    void AdDidReceive(string revMobAdType);
    void AdDisplayed(string revMobAdType);
    void RewardedPreRollDisplayed();
    void RewardedVideoCompleted();
    void RewardedVideoFinished();
    void RewardedVideoLoaded();
    void RewardedVideoNotCompletelyLoaded();
    void RewardedVideoStarted();
    void SessionIsStarted();
    void SessionNotStarted(string message);
    void UserClickedInTheAd(string revMobAdType);
    void UserClosedTheAd(string revMobAdType);
    void VideoFinished();
    void VideoLoaded();
    void VideoNotCompletelyLoaded();
    void VideoStarted();
}

public class RevMob
{
    public static class ADTYPE
    {
        public const string BANNER = "Banner";
        public const string FULLSCREEN = "Fullscreen";
    }

    static RevMob current;
    readonly string listenerName;
    // The ads shown now, by type: Show puts one in, Hide and Release take it out.
    readonly Dictionary<string, object> shown = new Dictionary<string, object>();

    RevMob(string listenerName)
    {
        this.listenerName = listenerName;
    }

    public static RevMob Start(Dictionary<string, string> appIds, string listenerObjectName)
    {
        var revMob = current = new RevMob(listenerObjectName);
        revMob.Notify(l => l.SessionIsStarted());
        return revMob;
    }

    internal void Notify(Action<IRevMobListener> callback)
    {
        Engine.Later(() =>
        {
            GameObject g = GameObject.Find(listenerName);
            IRevMobListener listener = g == null ? null : g.GetComponent<IRevMobListener>();
            if (listener != null) callback(listener);
        });
    }

    // The player's click or close on the ad of that type, handed to the listener in a later frame;
    // an ad that isn't shown takes neither. Not a RevMob API: the host (example/) does the player's part.
    public static void UserAction(string revMobAdType, bool click)
    {
        if (current == null || !current.shown.ContainsKey(revMobAdType)) return;
        if (click) current.Notify(l => l.UserClickedInTheAd(revMobAdType));
        else current.Notify(l => l.UserClosedTheAd(revMobAdType));
    }

    internal void Shown(string adType, object ad, bool isShown)
    {
        if (isShown) shown[adType] = ad;
        else if (shown.TryGetValue(adType, out object now) && now == ad) shown.Remove(adType);
    }

    public RevMobBanner CreateBanner() { return new RevMobBanner(this); }

    public RevMobFullscreen CreateFullscreen()
    {
        Notify(l => l.AdDidReceive(ADTYPE.FULLSCREEN));
        return new RevMobFullscreen(this, ADTYPE.FULLSCREEN);
    }

    public RevMobFullscreen CreateRewardedVideo()
    {
        Notify(l => l.RewardedVideoLoaded());
        return new RevMobFullscreen(this, "RewardedVideo");
    }
}

// What the banner and the fullscreens share: Show, Hide and Release print a line with the ad's
// label and keep the ads shown up to date.
public abstract class RevMobAd
{
    readonly RevMob revMob;
    readonly string type, label;

    internal RevMobAd(RevMob revMob, string type, string label)
    {
        this.revMob = revMob;
        this.type = type;
        this.label = label;
    }

    public void Show()
    {
        Console.WriteLine("ad: " + label + " shown");
        revMob.Shown(type, this, true);
        revMob.Notify(l => l.AdDisplayed(type));
    }

    public void Hide() { Console.WriteLine("ad: " + label + " hidden"); revMob.Shown(type, this, false); }
    public void Release() { Console.WriteLine("ad: " + label + " released"); revMob.Shown(type, this, false); }
}

public class RevMobBanner : RevMobAd
{
    internal RevMobBanner(RevMob revMob) : base(revMob, RevMob.ADTYPE.BANNER, "banner") { }
}

public class RevMobFullscreen : RevMobAd
{
    internal RevMobFullscreen(RevMob revMob, string kind) : base(revMob, kind, kind) { }
}
