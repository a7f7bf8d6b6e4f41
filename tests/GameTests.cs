/*
 * Drives the game through Program.Run with the same words the example reads, then checks
 * positions, texts, scene names, PlayerPrefs and the ad count. Engine, PlayerPrefs, Time and
 * Advertisement keep static state from one test to the next, so every test builds its scene
 * through Open. Find, Text and Shown look objects up by name and throw when the current scene has
 * none. Frame counts are chosen to reach a state: 20 frames land walk1 and 300 end the game.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Register can run again because it only reassigns the same entries. DeleteAll drops the "hs"
    /// and "ads" values left by earlier tests, and Load clears the previous test's objects and
    /// builds the scene at once, with no frame run.
    /// </summary>
    static void Open(string scene)
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Advertisement.ready = true;
        SceneManager.LoadScene(scene);
        Engine.Load();
    }

    static Transform Find(string name)
    {
        return GameObject.Find(name).transform;
    }

    static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    /// <summary>
    /// Reads the scale the same way Button.shown does, so it agrees with whether clicks are
    /// accepted.
    /// </summary>
    static bool Shown(string button)
    {
        return Find(button).localScale.x != 0;
    }

    [Theory]
    [InlineData("Play", "sticksprint")]
    [InlineData("Instructions", "instructions")]
    public void StartMenuButtonsOpenTheirScenes(string button, string scene)
    {
        Open("start");
        // The single frame ends in Engine.Load, which builds any scene requested during that
        // frame, so the scene has changed by the assert.
        Program.Run("click:" + button);
        Assert.Equal(scene, Engine.scene);
    }

    [Theory]
    [InlineData("space")]
    [InlineData("touch:0")]
    public void InstructionsReturnToStartOnSpaceOrTouch(string press)
    {
        Open("instructions");
        Program.Run("5");
        Assert.Equal("instructions", Engine.scene);
        Program.Run(press);
        Assert.Equal("start", Engine.scene);
    }

    [Fact]
    public void NewRoundLaysTheGroundInARotation()
    {
        // the segment laid at -11 wraps to 148.5 in the same frame
        float[] xs = { 28.5f, 68.5f, 108.5f, 148.5f };
        for (int round = 0; round < 20; round++)
        {
            Open("sticksprint");
            Program.Run("1");
            string[] byX = new[] { "1", "2", "3", "4" }.OrderBy(n => Find(n).position.x).ToArray();
            // xUnit's Contains here checks for a substring, so the names sorted by x must be a
            // rotation of 1234: "3412" passes, "2143" fails.
            Assert.Contains(string.Concat(byX), "12341234");
            for (int i = 0; i < 4; i++)
            {
                // Precision 1 compares after rounding to one decimal place; the segments sit 40
                // apart.
                Assert.Equal(xs[i], Find(byX[i]).position.x, 1);
            }
        }
    }

    [Fact]
    public void Walk1FallsUntilItStandsOnAPlatform()
    {
        Open("sticksprint");
        Program.Run("20");
        float y = Find("walk1").position.y;
        Assert.True(y < 1);
        Program.Run("20");
        // Twenty more frames leave y unchanged, which shows walk1 is standing rather than still
        // falling.
        Assert.Equal(y, Find("walk1").position.y);
        // The gap between walk1's y minus 1 and the platform's y must be between 0.1 and 0.25.
        Assert.InRange(y - 1 - Find("grid0").position.y, 0.1f, 0.25f);
    }

    [Theory]
    [InlineData("space")]
    [InlineData("touch:400")]
    public void JumpLiftsOnlyFromAPlatform(string press)
    {
        Open("sticksprint");
        Program.Run("20");
        float y = Find("walk1").position.y;
        // x 400 is half the stub's Screen.width of 800, while RunMovesWhileHeld uses 100 and 700
        // on either side of it.
        Program.Run(press);
        Assert.True(Find("walk1").position.y - y >= 0.5f);
        Program.Run("5");
        y = Find("walk1").position.y;
        // Five frames after the first jump walk1 is off the platform, so the same press must lift
        // it by less than 0.5.
        Program.Run(press);
        Assert.True(Find("walk1").position.y - y < 0.5f);
    }

    [Theory]
    [InlineData("a", "-a", -1)]
    [InlineData("d", "-d", 1)]
    [InlineData("touch:100", "", -1)]
    [InlineData("touch:700", "", 1)]
    public void RunMovesWhileHeld(string hold, string release, int way)
    {
        Open("sticksprint");
        Program.Run("20");
        // A key press is down only in the first of the 12 frames, while a touch stays for all 12;
        // either way walk1 must end within 0.05 of x -1 or 1.
        Program.Run(hold + " 12");
        Assert.Equal(way, Find("walk1").position.x, 1);
        // An empty release still runs one frame, and Run clears the touches after it, so both
        // kinds of hold end here.
        Program.Run(release);
        float x = Find("walk1").position.x;
        Program.Run("10");
        Assert.Equal(x, Find("walk1").position.x);
    }

    [Fact]
    public void PlatformsScrollFasterAndComeBackAtTheRight()
    {
        Open("sticksprint");
        Program.Run("1");
        float x = Find("grid1").position.x;
        Program.Run("1");
        float first = x - Find("grid1").position.x;
        Program.Run("40");
        x = Find("grid1").position.x;
        Program.Run("1");
        Assert.True(x - Find("grid1").position.x > first);
        Transform grid0 = Find("grid0");
        for (int i = 0; i < 20; i++)
        {
            // Placed just right of the -10 limit so that one frame carries the platform past it.
            // The checks allow several heights and widths, so the wrap is repeated twenty times.
            grid0.position = new Vector3(-9.99f, -1, 0);
            Program.Run("1");
            Assert.Equal(10, grid0.position.x);
            Assert.Contains(grid0.position.y, new float[] { -1, -2, -3 });
            Assert.Contains(grid0.localScale.x, new float[] { 1, 2, 3, 4 });
            Assert.Equal(0.5f, grid0.localScale.y);
        }
    }

    [Fact]
    public void GroundScrollsLeftAndWraps()
    {
        Open("sticksprint");
        Program.Run("1");
        Find("1").position = new Vector3(20, 0, 0);
        Find("2").position = new Vector3(-10.995f, 0, 0);
        // Ground 1 moves 0.5 in 60 frames, 1/120 a frame. Ground 2 passes -11 in the first frame
        // (-10.995 - 1/120 ≈ -11.003), wraps to 148.5 and then moves 59 more steps.
        Program.Run("60");
        Assert.Equal(19.5f, Find("1").position.x, 3);
        Assert.Equal(148.5f - 59 / 120f, Find("2").position.x, 3);
    }

    [Fact]
    public void ScoreIsTheFramesRunOverAHundred()
    {
        Open("sticksprint");
        Program.Run("100");
        Assert.Equal("Score : 0", Text("score"));
        Program.Run("10");
        Assert.Equal("Score : 1", Text("score"));
    }

    [Fact]
    public void HighScoreRisesAndIsNotLowered()
    {
        Open("sticksprint");
        Program.Run("300");
        int best = PlayerPrefs.GetInt("hs");
        // The high score is stored as a raw frame count, and the text shows it divided by 100, so
        // 290 would read "HighScore : 2".
        Assert.Equal(GameObject.Find("walk1").GetComponent<Bird>().times, best);
        Assert.Equal("HighScore : " + best / 100, Text("highscore"));
        Program.Run("click:restart");
        Program.Run("1");
        // Restarting and running a frame leaves the high score text at the earlier best.
        Assert.Equal("HighScore : " + best / 100, Text("highscore"));
        Program.Run("click:Play");
        Program.Run("50");
        Assert.Equal(best, PlayerPrefs.GetInt("hs"));
    }

    [Fact]
    public void FallingBelowTheScreenEndsTheGame()
    {
        Open("sticksprint");
        Program.Run("300");
        Assert.False(GameObject.Find("walk1").GetComponent<Bird>().running);
        Assert.True(GameObject.Find("walk1").GetComponent<Animator>().stopped);
        // Gameover moves from z -20 to the origin when the game ends.
        Assert.Equal(Vector3.zero, Find("Gameover").position);
        Assert.False(Shown("pause") || Shown("play"));
        Assert.True(Shown("restart"));
        Vector3 grid = Find("grid1").position, ground = Find("2").position;
        Program.Run("10");
        // Ten more frames move neither the platforms nor the ground once the game is over.
        Assert.Equal(grid, Find("grid1").position);
        Assert.Equal(ground, Find("2").position);
    }

    [Fact]
    public void PauseFreezesTheGameUntilPlay()
    {
        Open("sticksprint");
        // The click fires before the 30 frames, so walk1 and grid1 stay where StickSprint placed
        // them.
        Program.Run("click:pause 30");
        Assert.Equal(new Vector3(0, 1, 0), Find("walk1").position);
        Assert.Equal(new Vector3(7, -2, 0), Find("grid1").position);
        Assert.True(Shown("play") && !Shown("pause"));
        Assert.Equal(Vector3.zero, Find("Gameover").position);
        Program.Run("click:play");
        // One frame after play, walk1 has fallen and grid1 has moved, so the game is running
        // again.
        Assert.True(Find("walk1").position.y < 1 && Find("grid1").position.x < 7);
        Assert.Equal(-20, Find("Gameover").position.z);
    }

    [Fact]
    public void RestartCountsRestartsAndShowsAnAdAtTen()
    {
        Open("sticksprint");
        // Restart starts hidden, so this click is ignored, and the 300 frames end the game with
        // the scene unchanged.
        Program.Run("click:restart 300");
        Assert.Equal("sticksprint", Engine.scene);
        Program.Run("click:restart");
        Assert.Equal("start", Engine.scene);
        Assert.Equal(1, PlayerPrefs.GetInt("ads"));
        int ads = Advertisement.shown;
        // Setting the counter to 10 makes the next restart show one ad and reset the counter to 0.
        PlayerPrefs.SetInt("ads", 10);
        Program.Run("click:Play");
        Program.Run("300");
        Program.Run("click:restart");
        Assert.Equal("start", Engine.scene);
        Assert.Equal(ads + 1, Advertisement.shown);
        Assert.Equal(0, PlayerPrefs.GetInt("ads"));
        PlayerPrefs.SetInt("ads", 10);
        Advertisement.ready = false;
        Program.Run("click:Play");
        Program.Run("300");
        // With no ad ready, the scene is still sticksprint 99 frames after the click and becomes
        // start on the next frame, with no ad counted and the counter still reset.
        Program.Run("click:restart 99");
        Assert.Equal("sticksprint", Engine.scene);
        Program.Run("1");
        Assert.Equal("start", Engine.scene);
        Assert.Equal(ads + 1, Advertisement.shown);
        Assert.Equal(0, PlayerPrefs.GetInt("ads"));
    }
}
