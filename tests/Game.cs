using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scene and plays it the way the driver does.</summary>
static class Game
{
    // A new start with its own saved values and the account that signs in (none: refused).
    public static Scene Start(string account = null)
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
        Environment.SetEnvironmentVariable("GPGS_ACCOUNT", account);
        return Scene.Build();
    }

    public static Scene Play(Scene scene)
    {
        scene.Tap("Play");
        scene.Tap("Play");
        return scene;
    }

    public static void Until(Func<bool> condition)
    {
        for (int frame = 0; !condition(); frame++)
        {
            Assert.True(frame < 5000, "timed out");
            Engine.Frame();
        }
    }

    public static Vector3 Position(Scene scene) { return scene.Player.transform.position; }

    public static Vector3 Missing(Scene scene)
    {
        return Scene.Cell(scene.Figures.CurrentFigures.CubeToDisable.Index);
    }

    // Taps Right or Left, then lets the roll finish.
    public static void Roll(Scene scene, string direction)
    {
        scene.Tap(direction);
        Until(() => scene.Player.buttons[0].enabled);
    }

    // Rolls toward the missing cube's cell until the player stands in it.
    public static void Reach(Scene scene)
    {
        for (int roll = 0; roll < 20 && Position(scene) != Missing(scene); roll++)
        {
            Roll(scene, Position(scene).x < Missing(scene).x ? "Right" : "Left");
        }
        Assert.Equal(Missing(scene), Position(scene));
    }

    public static void ClearWall(Scene scene)
    {
        int score = scene.Score.TotalScore;
        Reach(scene);
        Until(() => scene.Score.TotalScore > score);
    }

    public static void HitWall(Scene scene)
    {
        Until(() => GameManager.CurrentGameState == GameManager.GameState.GAME_OVER);
    }

    // What the game prints while the action runs.
    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
