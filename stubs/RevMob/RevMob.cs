// Stand-in for the RevMob ad SDK for Unity: it shows no ads, it prints what it would show. As the
// SDK does, it calls the listener on the object named at Start back in a later frame, never
// inside the call.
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

    readonly string listenerName;

    RevMob(string listenerName)
    {
        this.listenerName = listenerName;
    }

    public static RevMob Start(Dictionary<string, string> appIds, string listenerObjectName)
    {
        var revMob = new RevMob(listenerObjectName);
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

public class RevMobBanner
{
    readonly RevMob revMob;
    internal RevMobBanner(RevMob revMob) { this.revMob = revMob; }

    public void Show()
    {
        Console.WriteLine("ad: banner shown");
        revMob.Notify(l => l.AdDisplayed(RevMob.ADTYPE.BANNER));
    }

    public void Hide() { Console.WriteLine("ad: banner hidden"); }
    public void Release() { Console.WriteLine("ad: banner released"); }
}

public class RevMobFullscreen
{
    readonly RevMob revMob;
    readonly string kind;

    internal RevMobFullscreen(RevMob revMob, string kind)
    {
        this.revMob = revMob;
        this.kind = kind;
    }

    public void Show()
    {
        Console.WriteLine("ad: " + kind + " shown");
        revMob.Notify(l => l.AdDisplayed(kind));
    }

    public void Hide() { Console.WriteLine("ad: " + kind + " hidden"); }
    public void Release() { Console.WriteLine("ad: " + kind + " released"); }
}
