/*
 * Xunit checks for single game scripts on hand-built or scene objects: the test cube roller,
 * object rotation, edge and wall detectors, the finish line and the rolls over set squares. Layout
 * gives each roll test the same clean start by resetting the player, the wall and the squares
 * before placing the player.
 */
using UnityEngine;
using Xunit;

public class ScriptTests
{
    // Clears the detectors as the game does before a new figure, then lays out the squares.
    static void Layout(Scene scene, float x, float y, params int[] squares)
    {
        // Relocate is followed by a wait, so the detectors have a physics step to see the player
        // leave before the cubes are hidden.
        scene.Player.Relocate();
        scene.Wait(0.1f);
        scene.Figures.HideCubes();
        scene.Wall.ResetPosition();
        foreach (int square in squares) scene.Squares[square].SetActive(true);
        scene.Figures.PositionPlyer(new Vector3(x, y, 0));
        // A second wait lets the detectors register the squares around the new position before any
        // roll.
        scene.Wait(0.1f);
    }

    [Fact]
    public void PlatertestRollsItsCubeOnDAndA()
    {
        var scene = Game.Start();
        var cube = new GameObject("Cube");
        cube.AddComponent<Platertest>();
        scene.Key("D");
        scene.Wait(1);
        // D rolls the cube half a unit to the right within one second, and A rolls it back to 0.
        Assert.Equal(0.5f, cube.transform.position.x, 3);
        scene.Key("A");
        scene.Wait(1);
        Assert.Equal(0f, cube.transform.position.x, 3);
    }

    [Fact]
    public void ObjectRotateTurnsItsObjectAroundY()
    {
        var scene = Game.Start();
        GameObject diamond = scene.Diamonds.GetPooledObject();
        diamond.SetActive(true);
        diamond.transform.position = new Vector3(0, 10, 0);
        scene.Wait(1);
        // After one second the object's forward vector points along +x, to one decimal, so it has
        // turned about a quarter turn around Y.
        Assert.Equal(1f, (diamond.transform.rotation * Vector3.forward).x, 1);
    }

    [Fact]
    public void PlayerEdgeReportsFloorCubeAndNone()
    {
        Game.Start();
        // The two boxes overlap in height, so the edge touches the other box through a tag check.
        var edge = Scene.Box("Edge", new Vector3(0, 10, 0), 0.5f, 0, "Untagged").AddComponent<PlayerEdge>();
        var other = Scene.Box("Other", new Vector3(0, 10.3f, 0), 0.5f, 0, "Cube");
        Engine.Frame();
        Assert.Equal(PlayerEdge.EDGETOUCH.CUBE, edge.currentTouch);
        other.transform.position = new Vector3(0, 20, 0);
        Engine.Frame();
        Assert.Equal(PlayerEdge.EDGETOUCH.NON, edge.currentTouch);
        other.tag = "Floor";
        other.transform.position = new Vector3(0, 9.7f, 0);
        Engine.Frame();
        Assert.Equal(PlayerEdge.EDGETOUCH.FLOOR, edge.currentTouch);
    }

    [Fact]
    public void FinishLineLogsWallWhenAWallPiecePasses()
    {
        var scene = Game.Play(Game.Start());
        // The line sits on column 0 at z 20 on the wall layer, and the wall is waited on until it
        // passes z 19.
        Scene.Box("FinishLine", new Vector3(Scene.ColumnX(0), 1.5f, 20), 0.5f, Scene.WallLayer, "Untagged").AddComponent<FinishLine>();
        string output = Game.Output(() => Game.Until(() => scene.Wall.transform.position.z < 19));
        Assert.Contains("wall", output);
    }

    [Fact]
    public void RollsLandInCornersOnWallsAndOverThemOnTheGrid()
    {
        var scene = Game.Play(Game.Start());
        // The square at column 1 blocks nothing between columns 3 and 2, so the left roll lands on
        // column 2 at floor height.
        Layout(scene, -0.25f, 0, 1);
        Game.Roll(scene, "Left");
        Assert.Equal(new Vector3(-0.75f, 0, 0), Game.Position(scene));

        // Squares 4 and 12 stack at x 0.25, since with eight per row square 12 is above square 4.
        // The rows climb onto the stack and go down the far side. The left run starts at 0.75 and
        // mirrors x around 0.25 (0.5 - x).
        float[,] up = { { -0.25f, 0.5f }, { 0.25f, 1 }, { 0.75f, 0.5f }, { 0.75f, 0 } };
        foreach (int side in new[] { 1, -1 })
        {
            Layout(scene, side > 0 ? -0.25f : 0.75f, 0, 4, 12);
            for (int i = 0; i < up.GetLength(0); i++)
            {
                Game.Roll(scene, side > 0 ? "Right" : "Left");
                Assert.Equal(new Vector3(side > 0 ? up[i, 0] : 0.5f - up[i, 0], up[i, 1], 0), Game.Position(scene));
            }
        }
    }

    [Fact]
    public void WallDetectorCountsEachEntryIntoACubeOrTheFloorAndAnyExitClearsIt()
    {
        var scene = Game.Play(Game.Start());
        Layout(scene, -1.75f, 0);
        WallDetector right = scene.Player.rightDetector;
        Assert.Equal(WallDetector.FLOOR, scene.Player.bottomDetector.CurrentTouch);
        // CubeHit is reset after Layout so that only the entry below is counted.
        scene.Player.CubeHit = 0;

        scene.Squares[1].SetActive(true);
        Engine.Frame();
        Assert.Equal(1, scene.Player.CubeHit);
        Assert.Equal(WallDetector.CUBE, right.CurrentTouch);
        // PosCube records the touched square's centre: square 1 at x -1.25.
        Assert.Equal(new Vector3(-1.25f, 0, 0), right.PosCube);

        var other = Scene.Box("Other", new Vector3(-1.25f, 0, 0), 0.5f, 0, "Untagged");
        Engine.Frame();
        // An untagged box in the same spot neither counts as a hit nor changes the touch.
        Assert.Equal(1, scene.Player.CubeHit);
        Assert.Equal(WallDetector.CUBE, right.CurrentTouch);
        other.transform.position = new Vector3(5, 5, 0);
        Engine.Frame();
        // Moving the untagged box away clears the detector and PosCube, even though square 1 is
        // still there.
        Assert.False(right.IsTouchSomething);
        Assert.Equal(Vector3.zero, right.PosCube);
    }
}
