/*
 * Xunit checks that drive the whole game through a scripted scene harness. Each test builds a
 * scene with Game.Start or Scene.Build and feeds it taps, keys, slider moves and waits. It then
 * reads back the static GameManager state, which screens are active, the status line and the
 * captured console output. Game.Play, Game.Roll, Game.ClearWall and Game.HitWall are the shared
 * steps that move a round forward.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using State = GameManager.GameState;

public class GameTests
{
    [Fact]
    public void StartShowsTheMainMenuAndTheBackgroundDrifts()
    {
        var scene = Game.Start();
        Assert.Equal(State.MAIN, GameManager.CurrentGameState);
        Assert.True(scene.Screens["Main"].activeSelf);
        Assert.False(scene.Player.gameObject.activeSelf);
        // The frame rate is pinned at 30 as soon as the main menu is up, before any play.
        Assert.Equal(30, Application.targetFrameRate);
        Color first = scene.Camera.backgroundColor;
        // Two waited seconds are enough for the camera background colour to change from its first
        // value.
        scene.Wait(2);
        Assert.NotEqual(first, scene.Camera.backgroundColor);
    }

    [Fact]
    public void MainMenuOpensInstructionsSettingsAndThePageAndEscapeEndsTheProgram()
    {
        var scene = Game.Start();
        scene.Tap("Play");
        Assert.Equal(State.INSTRUCTION, GameManager.CurrentGameState);
        Assert.True(scene.Screens["Instruction"].activeSelf);
        Assert.False(scene.Screens["Main"].activeSelf);

        // Each screen check starts from a fresh scene, so one screen's state cannot leak into the
        // next.
        scene = Game.Start();
        scene.Tap("Settings");
        Assert.Equal(State.SETTINGS, GameManager.CurrentGameState);
        Assert.True(scene.Screens["Settings"].activeSelf);
        Assert.False(scene.Screens["Main"].activeSelf);

        // Tapping Like prints an open command with the team page address instead of opening a
        // browser.
        Assert.Contains("open https://www.facebook.com/SampleDevTeam/", Game.Output(() => Game.Start().Tap("Like")));

        // Escape on the main menu is checked in a child process because it ends the whole program,
        // and that would also end the test run if done in process.
        var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using (var program = Process.Start(start))
        {
            program.StandardInput.WriteLine("key Escape");
            // This tap comes after Escape, so the INSTRUCTION state must never show up in the
            // output.
            program.StandardInput.WriteLine("tap Play");
            program.StandardInput.Close();
            string output = program.StandardOutput.ReadToEnd();
            // The child gets up to 30000 ms to exit, and a nonzero exit code is expected.
            Assert.True(program.WaitForExit(30000));
            Assert.NotEqual(0, program.ExitCode);
            Assert.DoesNotContain("INSTRUCTION", output);
        }
    }

    [Fact]
    public void InstructionsStartAGameWithTheFigureItsHoleAndThePlayerOnItsSpot()
    {
        var scene = Game.Start();
        scene.Tap("Play");
        // Escape on the instructions screen goes back to the main menu, not out of the program.
        scene.Key("Escape");
        Assert.Equal(State.MAIN, GameManager.CurrentGameState);
        Assert.True(scene.Screens["Main"].activeSelf);

        Game.Play(scene);
        Assert.Equal(State.PLAY, GameManager.CurrentGameState);
        Assert.Contains("| Score=0 |", scene.Status());
        Figure figure = scene.Figures.CurrentFigures;
        var cells = figure.CubeNumbers.Select(cube => cube.Index).ToList();
        for (int cell = 0; cell < scene.Squares.Count; cell++)
        {
            // A square shows only on the figure's cells, except the disabled cube that forms the
            // hole. A wall piece shows only where the figure has no cell, so the wall is cut in
            // the figure's shape.
            Assert.Equal(cells.Contains(cell) && cell != figure.CubeToDisable.Index, scene.Squares[cell].activeSelf);
            Assert.Equal(!cells.Contains(cell), scene.WallPieces[cell].activeSelf);
        }
        Assert.Equal(figure.PlayerPosition, Game.Position(scene));
        scene.Wait(1);
        // One waited second moves the wall back from 50 by 14.5 plus this figure's SpeedToAdd, to
        // three decimal places, so the wall's speed depends on the figure.
        Assert.Equal(50 - 14.5f - figure.SpeedToAdd, scene.Wall.transform.position.z, 3);
    }

    [Fact]
    public void RightAndLeftRollOneColumnOverTheFloorAndSquaresAndStopAtTheEdges()
    {
        var scene = Game.Play(Game.Start());
        scene.Figures.HideCubes();
        scene.Squares[5].SetActive(true);
        // With columns 0.5 apart, x -0.75 is column 2, and square 5 sits at x 0.75.
        scene.Figures.PositionPlyer(new Vector3(-0.75f, 0, 0));
        scene.Wait(0.1f);
        // Each row is the x and y after one right roll. The third roll climbs onto square 5 (y
        // 0.5), and the fourth rolls off it back down to the floor.
        float[,] path = { { -0.25f, 0 }, { 0.25f, 0 }, { 0.75f, 0.5f }, { 1.25f, 0 } };
        for (int i = 0; i < path.GetLength(0); i++)
        {
            Game.Roll(scene, "Right");
            Assert.Equal(new Vector3(path[i, 0], path[i, 1], 0), Game.Position(scene));
        }

        // While a roll is under way the buttons are disabled, so the second tap is refused.
        // Waiting for buttons[0] confirms that only the left roll happened, back onto square 5.
        Assert.True(scene.Tap("Left"));
        Assert.False(scene.Tap("Right"));
        Game.Until(() => scene.Player.buttons[0].enabled);
        Assert.Equal(new Vector3(0.75f, 0.5f, 0), Game.Position(scene));

        // At the outer columns, x 1.75 and -1.75, a roll toward the edge leaves the player where
        // it is.
        scene.Figures.PositionPlyer(new Vector3(1.75f, 0, 0));
        Game.Roll(scene, "Right");
        Assert.Equal(new Vector3(1.75f, 0, 0), Game.Position(scene));
        scene.Figures.PositionPlyer(new Vector3(-1.75f, 0, 0));
        Game.Roll(scene, "Left");
        Assert.Equal(new Vector3(-1.75f, 0, 0), Game.Position(scene));
    }

    [Fact]
    public void ClearingAWallScoresAndDrawsEveryFigureOnceBeforeAnyAgain()
    {
        var scene = Game.Play(Game.Start());
        Figure first = scene.Figures.CurrentFigures;
        Game.Reach(scene);
        Game.Until(() => scene.Sound.ScoreSound.isPlaying);
        Assert.True(scene.Particles.isPlaying);
        // Once the wall is cleared the player is moved out to x 100.
        Assert.Equal(100, Game.Position(scene).x);
        Game.Until(() => scene.Status().Contains("| Score=1 |"));
        Assert.NotSame(first, scene.Figures.CurrentFigures);

        var drawn = new[] { first.name, scene.Figures.CurrentFigures.name }.ToHashSet();
        // Walls are cleared until every figure has been seen. Add returns false on a repeat, so a
        // figure drawn twice before all have appeared fails the assert.
        while (drawn.Count < scene.Figures.figures.Count)
        {
            Game.ClearWall(scene);
            Assert.True(drawn.Add(scene.Figures.CurrentFigures.name));
        }

        // Fewer figures than the first draws pick from: each is still drawn once.
        scene = Game.Start();
        // Only two figures are kept, so the next draw must be the other one.
        scene.Figures.figures.RemoveRange(2, scene.Figures.figures.Count - 2);
        first = Game.Play(scene).Figures.CurrentFigures;
        Game.ClearWall(scene);
        Assert.NotEqual(first.name, scene.Figures.CurrentFigures.name);
    }

    [Fact]
    public void HittingTheWallMarksItSlowsTimeAndEndsTheGame()
    {
        var scene = Game.Play(Game.Start());
        // The player's x is turned into a column index before the hit. For example, x -1.75 gives
        // (0) / 0.5 = cell 0, and x 1.75 gives cell 7.
        int cell = (int)Math.Round((Game.Position(scene).x + 1.75f) / 0.5f);
        Game.Until(() => GameManager.CurrentGameState == State.WAIT);
        Assert.Same(scene.HitMaterial, scene.WallPieces[cell].GetComponent<Renderer>().material);
        Assert.True(scene.Sound.GameOverSound.isPlaying);
        // On the hit, time slows to a scale of 0.1 until Game.HitWall finishes the game over,
        // after which the scale is back to 1.
        Assert.Equal(0.1f, Time.timeScale, 5);

        Game.HitWall(scene);
        Assert.Equal(1f, Time.timeScale);
        Assert.EndsWith("GAME_OVER | GameOver | FinalScore=0 | BestScore=0", scene.Status());

        // PlayAgain returns to the instructions, puts the normal material back on the hit piece
        // and shows every wall piece again.
        scene.Tap("PlayAgain");
        Assert.Equal(State.INSTRUCTION, GameManager.CurrentGameState);
        Assert.Same(scene.NormalWall, scene.WallPieces[cell].GetComponent<Renderer>().material);
        Assert.All(scene.WallPieces, piece => Assert.True(piece.activeSelf));
        scene.Tap("Play");
        Assert.Equal(State.PLAY, GameManager.CurrentGameState);
        Assert.True(scene.Figures.CurrentFigures.gameObject.activeInHierarchy);

        // Meeting the wall between two cells touches two pieces, and still ends the game once.
        scene.Wall.EnableAll();
        // A quarter column to the right of cell 3 puts the player across the border of cells 3 and
        // 4.
        scene.Figures.PositionPlyer(Scene.Cell(3) + new Vector3(0.25f, 0, 0));
        Game.Until(() => GameManager.CurrentGameState == State.WAIT);
        Assert.Same(scene.HitMaterial, scene.WallPieces[3].GetComponent<Renderer>().material);
        Assert.Same(scene.HitMaterial, scene.WallPieces[4].GetComponent<Renderer>().material);
        // The fixed time step shrinks to 0.002 during the hit and returns to 0.02 once the game is
        // over.
        Assert.Equal(0.002f, Time.fixedDeltaTime, 6);
        Game.HitWall(scene);
        Assert.Equal(0.02f, Time.fixedDeltaTime, 6);
    }

    [Fact]
    public void DiamondsAreCollectedAndSavedByThePlayerAndHiddenByAnythingElse()
    {
        var scene = Game.Play(Game.Start());
        scene.Figures.HideCubes();
        scene.Figures.dManager.HideDiamond();
        scene.Figures.PositionPlyer(new Vector3(-1.75f, 0, 0));
        var diamonds = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            diamonds[i] = scene.Diamonds.GetPooledObject();
            diamonds[i].SetActive(true);
            // The diamonds sit on columns 1, 3 and 5, and square 3 is placed on the middle one.
            diamonds[i].transform.position = new Vector3(Scene.ColumnX(2 * i + 1), 0, 0);
        }
        scene.Squares[3].SetActive(true);
        // One roll to column 1 lets the player pick up diamond 0. Diamond 1 is hidden by square 3
        // without counting, so the total stays 1.
        Game.Roll(scene, "Right");
        Assert.False(diamonds[0].activeSelf);
        Assert.False(diamonds[1].activeSelf);
        Assert.Equal(1, scene.Score.TotalDiamond);
        Assert.Contains("| Diamonds=1 |", scene.Status());

        // Starting a new figure hides the diamond that was left over.
        scene.Figures.NewFigure();
        Assert.False(diamonds[2].activeSelf);

        // A freshly built scene still shows one diamond, so the total was saved.
        scene = Game.Play(Scene.Build());
        Assert.Contains("| Diamonds=1 |", scene.Status());
    }

    [Fact]
    public void GameOverSavesOnlyABeatenBestShowsAFullscreenAdEverySecondTimeAndEscapePlaysAgain()
    {
        var scene = Game.Play(Game.Start());
        Game.ClearWall(scene);
        // The first game over shows a fullscreen ad and saves 1 as the best score.
        Assert.Contains("ad: Fullscreen shown", Game.Output(() => Game.HitWall(scene)));
        Assert.EndsWith("FinalScore=1 | BestScore=1", scene.Status());

        scene.Key("Escape");
        Assert.Equal(State.INSTRUCTION, GameManager.CurrentGameState);
        scene.Tap("Play");
        // The second game over shows no ad, and its score of 0 leaves the saved best at 1.
        Assert.DoesNotContain("Fullscreen", Game.Output(() => Game.HitWall(scene)));
        Assert.EndsWith("FinalScore=0 | BestScore=1", scene.Status());

        scene.Tap("PlayAgain");
        scene.Tap("Play");
        // The third game over shows the ad again, so the ad comes on every second game over.
        Assert.Contains("ad: Fullscreen shown", Game.Output(() => Game.HitWall(scene)));
        Game.Play(Scene.Build());
        Assert.Equal(1, scene.Score.BestScore);
    }

    [Fact]
    public void SettingsSignInAndOutSetTheVolumesAndGoBackWhereTheyWereOpened()
    {
        var scene = Game.Start();
        // The saved sign-in values are set before Settings opens, and the screen reads them when
        // it is shown.
        PlayerPrefs.SetInt("FBLOG", 1);
        PlayerPrefs.SetString("FBNAME", "Bob");
        scene.Tap("Settings");
        Assert.EndsWith("GoogleLabel=Google Log-In | GoogleName=Anonymous | FacebookName=Bob | FacebookLabel=Facebook Log-Out", scene.Status());

        // With no account in the environment, a tap on the Google button stays logged out. Once
        // the variable is set, a tap signs in with that account name, and the next tap signs out.
        scene.Tap("Google");
        Assert.Contains("GoogleLabel=Google Log-In | GoogleName=Anonymous", scene.Status());
        Environment.SetEnvironmentVariable("GPGS_ACCOUNT", "alice");
        scene.Tap("Google");
        Assert.Contains("GoogleLabel=Google Log-Out | GoogleName=alice", scene.Status());
        scene.Tap("Google");
        Assert.Contains("GoogleLabel=Google Log-In | GoogleName=Anonymous", scene.Status());

        // The Sound slider sets both effect sources and the Music slider sets both music tracks.
        scene.Slide("Sound", 0.25f);
        scene.Slide("Music", 0.5f);
        Assert.Equal(0.25f, scene.Sound.ButtonClick.volume);
        Assert.Equal(0.25f, scene.Sound.HitSound.volume);
        Assert.Equal(0.5f, scene.Sound.BgMusic.volume);
        Assert.Equal(0.5f, scene.Sound.GameOverBGMusic.volume);

        // Home leads back to the screen Settings was opened from: the main menu here, and the game
        // over screen below.
        scene.Tap("Home");
        Assert.Equal("MAIN | Main", scene.Status());
        Game.Play(scene);
        Game.HitWall(scene);
        scene.Tap("Settings");
        scene.Tap("Home");
        Assert.Equal(State.GAME_OVER, GameManager.CurrentGameState);
        Assert.False(scene.Screens["Settings"].activeSelf);
        Assert.True(scene.Screens["GameOver"].activeSelf);
    }

    [Fact]
    public void LeaderboardSignsInFirstAndShowsTheBestScoreReported()
    {
        var scene = Game.Start();
        // Without an account the tap signs nobody in and prints no leaderboard.
        Assert.DoesNotContain("leaderboard", Game.Output(() => scene.Tap("Leaderboard")));
        Assert.False(scene.GPlay.IsSignIn);

        // An account name passed to Start lets the Leaderboard tap sign in first and then print
        // the board.
        scene = Game.Start("carol");
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID:", Game.Output(() => scene.Tap("Leaderboard")));
        Assert.True(scene.GPlay.IsSignIn);
        Game.Play(scene);
        Game.ClearWall(scene);
        Game.HitWall(scene);
        // The printed entry carries the account name and the best score of 1 reported at game
        // over.
        Assert.Contains(". carol 1", Game.Output(() => scene.Tap("Leaderboard")));
    }

    [Fact]
    public void AdsShowABannerReplacedInTimeAndOnClicksAndARewardedVideoOnceLoaded()
    {
        Scene scene = null;
        Assert.Contains("ad: banner shown", Game.Output(() => scene = Game.Start()));
        // A rewarded video prints nothing until the scene has waited 11 seconds.
        Assert.Equal("", Game.Output(() => scene.Ads.ShowReward()));
        scene.Wait(11);
        Assert.Contains("ad: RewardedVideo shown", Game.Output(() => scene.Ads.ShowReward()));

        // Over the next 25 seconds the banner is hidden but not yet shown again. A further 20
        // seconds brings it back.
        string refresh = Game.Output(() => scene.Wait(25));
        Assert.Contains("ad: banner hidden", refresh);
        Assert.DoesNotContain("ad: banner shown", refresh);
        Assert.Contains("ad: banner shown", Game.Output(() => scene.Wait(20)));

        // A click on the banner shows a banner again.
        Assert.Contains("ad: banner shown", Game.Output(() => scene.Ad("click", "Banner")));
        scene.Ads.ShowFullScreen();
        Assert.Contains("ad: Fullscreen released", Game.Output(() => scene.Ad("close", "Fullscreen")));
        // Right after the fullscreen ad is closed and released, showing it prints nothing. One
        // engine frame later it shows again.
        Assert.Equal("", Game.Output(() => scene.Ads.ShowFullScreen()));
        Engine.Frame();
        Assert.Contains("ad: Fullscreen shown", Game.Output(() => scene.Ads.ShowFullScreen()));
    }

    [Fact]
    public void ANewGameAfterAGameThatUsedEveryFigureStartsWithAFigureAndAHole()
    {
        var scene = Game.Play(Game.Start());
        // Clearing count minus 1 walls after the first draw uses up every figure before the game
        // ends.
        for (int figure = 1; figure < scene.Figures.figures.Count; figure++) Game.ClearWall(scene);
        Game.HitWall(scene);
        scene.Tap("PlayAgain");
        scene.Tap("Play");
        Assert.True(scene.Figures.CurrentFigures.gameObject.activeInHierarchy);
        // At least one hidden wall piece means the new round got a hole, not a solid wall.
        Assert.Contains(scene.WallPieces, piece => !piece.activeSelf);
    }
}
