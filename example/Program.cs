// The Unity editor's part: builds the three scenes that the scripts load and plays them from typed input,
// one line a frame (see README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Stands in for a UI button. Program.Run fires click for a "click:" word only while shown is true,
/// and a zero x scale hides the button, which is how AddButton's scale 0 starts one hidden.
/// </summary>
public class Button : Component
{
    public Action click;
    public bool shown { get { return transform.localScale.x != 0; } }
}

public static class Scenes
{
    /// <summary>
    /// Maps each scene name to the method that builds it. Engine.Load looks the name up here, so
    /// this must run before any scene is loaded.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["start"] = Start;
        Engine.scenes["instructions"] = Instructions;
        Engine.scenes["sticksprint"] = StickSprint;
    }

    static void Start()
    {
        Label<HighScoreCounter>("highscore");
        GameObject play = new GameObject("Play");
        // The button's click is taken from the component just added to the same object, as it is
        // when AddButton runs.
        AddButton(play, play.AddComponent<Play>().click, 1);
        GameObject instructions = new GameObject("Instructions");
        AddButton(instructions, instructions.AddComponent<instructions>().click, 1);
    }

    static void Instructions()
    {
        new GameObject("instructions").AddComponent<instructionsend>();
    }

    static void StickSprint()
    {
        for (int i = 1; i <= 4; i++)
        {
            new GameObject(i.ToString()).AddComponent<GroundScroller>();
        }
        // Paired by index, so grid2, for example, starts at (13, -3); each platform is 4 wide and
        // 0.5 high.
        float[] xs = { 0, 7, 13, 19 };
        float[] ys = { -1, -2, -3, -2 };
        for (int i = 0; i < 4; i++)
        {
            GameObject grid = Place("grid" + i, xs[i], ys[i], 0);
            grid.transform.localScale = new Vector3(4, 0.5f, 0);
            grid.AddComponent<ObstacleMover>();
        }
        // Engine.Frame starts and updates components in the order their objects were created, so
        // within a frame the ground and platforms run before walk1's Bird.
        GameObject walk1 = Place("walk1", 0, 1, 0);
        walk1.AddComponent<Animator>();
        Bird bird = walk1.AddComponent<Bird>();
        // Starts at z -20; the tests expect it at the origin once the game is paused or over.
        Place("Gameover", 0, 0, -20);
        // Only pause starts visible. Play and restart get scale 0, so clicks on them are ignored
        // until something rescales them.
        AddButton(new GameObject("pause"), bird.pause, 1);
        AddButton(new GameObject("play"), bird.play, 0);
        AddButton(new GameObject("restart"), bird.restart, 0);
        Label<ScoreCounter>("score");
        Label<MainHighScoreCounter>("highscore");
    }

    static GameObject Place(string name, float x, float y, float z)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static void AddButton(GameObject o, Action click, float scale)
    {
        o.AddComponent<Button>().click = click;
        o.transform.localScale = new Vector3(scale, scale, scale);
    }

    /// <summary>
    /// Pairs a Text with the counter component T on one object; Report prints every Text in
    /// creation order.
    /// </summary>
    static void Label<T>(string name) where T : Component, new()
    {
        GameObject o = new GameObject(name);
        o.AddComponent<Text>();
        o.AddComponent<T>();
    }
}

public static class Program
{
    public static void Main()
    {
        // LoadScene only records the name and Engine.Load builds it at once, so the first input
        // line already acts on the start scene.
        Scenes.Register();
        SceneManager.LoadScene("start");
        Engine.Load();
        string line;
        // Each input line gives one report line, and the loop ends when input runs out.
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
            Console.WriteLine(Report());
        }
    }

    /// <summary>
    /// Clicks fire at once, before any frame, while presses, releases and touches wait for the
    /// frames. Key sets are cleared after every frame, so with "space 5" Space is down only in the
    /// first of five frames, but touches stay for every frame of the line, as in "touch:700 12".
    /// </summary>
    public static void Run(string line)
    {
        // A line without a number runs one frame, and the last number on the line wins. "0" runs
        // no frame, though its clicks still fire.
        int frames = 1;
        List<Touch> touches = new List<Touch>();
        foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            if (word.StartsWith("click:"))
            {
                // Find takes the first live object with exactly that name, so "click:play" and
                // "click:Play" reach different objects.
                Button button = GameObject.Find(word.Substring(6))?.GetComponent<Button>();
                if (button != null && button.shown)
                {
                    button.click();
                }
            }
            else if (word.StartsWith("touch:"))
            {
                // Only x comes from the word, and a value that is not an integer makes int.Parse
                // throw.
                touches.Add(new Touch { position = new Vector2(int.Parse(word.Substring(6)), 0) });
            }
            else if (word.StartsWith("-"))
            {
                // Any word starting with "-" is caught here before the number test, so "-5" is
                // never read as a count.
                Input.Release(Enum.Parse<KeyCode>(word.Substring(1), true));
            }
            else if (int.TryParse(word, out int count))
            {
                frames = count;
            }
            else
            {
                // Names match regardless of case, and a word that names no KeyCode makes
                // Enum.Parse throw.
                Input.Press(Enum.Parse<KeyCode>(word, true));
            }
        }
        Input.touches = touches.ToArray();
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
        // Cleared so that the touches of one line never carry into the next.
        Input.touches = new Touch[0];
    }

    /// <summary>
    /// Builds one status line such as "sticksprint | walk1 x 0.00 y 1.00 running | ... | buttons:
    /// pause | ads shown: 0". The walk1 part appears only while that object exists.
    /// </summary>
    public static string Report()
    {
        List<string> parts = new List<string> { Engine.scene };
        GameObject walk1 = GameObject.Find("walk1");
        if (walk1 != null)
        {
            Vector3 p = walk1.transform.position;
            parts.Add($"walk1 x {p.x:0.00} y {p.y:0.00} " + (walk1.GetComponent<Bird>().running ? "running" : "stopped"));
        }
        parts.AddRange(Engine.FindAll<Text>().Select(t => t.text));
        parts.Add("buttons: " + string.Join(" ", Engine.FindAll<Button>().Where(b => b.shown).Select(b => b.gameObject.name)));
        parts.Add("ads shown: " + Advertisement.shown);
        return string.Join(" | ", parts);
    }
}
