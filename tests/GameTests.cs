/*
 * Drives the game through Example's Load and Step, just as input lines would, then checks scene
 * names and the names, positions and Text values of Engine.objects. Each test sets the PlayerPrefs
 * it depends on and loads its own scene first, because values carry over from earlier tests.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Example;

// One class, run in turn: the tests share the engine and PlayerPrefs.
public class GameTests
{
    static void Play(params string[] steps) => steps.ToList().ForEach(Step);
    static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
    static string Shown(string name) => Find(name).GetComponent<Text>().text;
    static GameObject[] Obstacles() => Engine.objects.Where(o => o.tag == "Obstacle").ToArray();

    [Fact]
    public void MenusOpenTheirScenesAndQuitEndsTheRun()
    {
        Load("StartGame");
        foreach (string scene in new[] { "Settings", "HowToPlay", "EndGame", "StartMenu", "MainGame" })
        {
            Step("Load" + scene);
            // "StartMenu" is expected to open the scene named StartGame, hence the Replace.
            Assert.Equal(scene.Replace("StartMenu", "StartGame"), Engine.scene);
        }
        // QuitGame ends the loop before LoadSettings is read, so the scene stays at the StartGame
        // loaded by Run.
        Run(new StringReader("QuitGame\nLoadSettings"));
        Assert.Equal("StartGame", Engine.scene);
    }

    [Fact]
    public void SpeedIsSavedShownAndKept()
    {
        Load("Settings");
        // Typing takes one frame and saving the next. The test expects the placeholder to show the
        // saved speed and the field to be cleared.
        Play("type 7", "SaveObstacleSpeed");
        Assert.Equal("7", Shown("Placeholder"));
        Assert.Equal("", Shown("SpeedField"));
        // A value that is not a number is expected to leave the stored 7 unchanged.
        Play("type fast", "SaveObstacleSpeed");
        Assert.Equal(7, PlayerPrefs.GetInt("obstacleSpeed"));
        Load("Settings");
        Assert.Equal("7", Shown("Placeholder"));
    }

    [Fact]
    public void MusicFollowsTheCheckbox()
    {
        foreach (int music in new[] { 1, 0 })
        {
            // The stored value starts as the opposite of the expected one, so the single toggle
            // from its default isOn = true must store the expected value.
            PlayerPrefs.SetInt("music", 1 - music);
            Load("Settings");
            Step("toggle");
            Assert.Equal(music, PlayerPrefs.GetInt("music"));
            Play("LoadSettings", "wait 1");
            Assert.Equal(music == 0, Find("MusicToggle").GetComponent<Toggle>().isOn);
            Load("MainGame");
            Step("wait 1");
            // Song objects in the scene can only be Instantiate copies, named "SongN(Clone)".
            Assert.Equal(1 - music, Engine.objects.Count(o => o.name.StartsWith("Song")));
        }
    }

    [Fact]
    public void SpaceLiftsThePlayerAndTheGroundHoldsIt()
    {
        PlayerPrefs.SetInt("obstacleSpeed", 0);
        Load("MainGame");
        Step("space 5");
        Assert.True(Find("Player").transform.position.y > -3.4);
        Step("wait 200");
        // Landing moves the player back one step and stops it, so it rests within one frame's drop
        // above -3.5.
        Assert.InRange(Find("Player").transform.position.y, -3.5, -3.45);
    }

    [Fact]
    public void ObstaclesSpawnOnTimeMoveLeftAndGo()
    {
        PlayerPrefs.SetInt("obstacleSpeed", 6);
        Load("MainGame");
        Play("space 60", "wait 60"); // the player flies far above them
        Assert.Empty(Obstacles());
        Step("wait 1");
        GameObject first = Obstacles().Single();
        Assert.DoesNotContain("Clone", first.name);
        Assert.Equal(new Vector2(10, -4), first.transform.position);
        Step("wait 179");
        // At speed 6, each frame moves an obstacle 6/60 = 0.1, so 179 frames take x from 10 to
        // -7.9.
        Assert.Equal(-7.9, Obstacles().Single().transform.position.x, 3);
        Step("wait 1");
        Assert.Equal(2, Obstacles().Length);
        Step("wait 200");
        Assert.DoesNotContain(first, Engine.objects);
    }

    [Fact]
    public void ClearingAnObstacleScores()
    {
        PlayerPrefs.SetString("ObstacleScore", "9");
        PlayerPrefs.SetInt("obstacleSpeed", 5);
        Load("MainGame");
        Step("wait 239");
        Assert.Equal("0", PlayerPrefs.GetString("ObstacleScore"));
        Play("space 6", "wait 100");
        Assert.Equal("1", Shown("Score"));
        Assert.Equal("1", PlayerPrefs.GetString("ObstacleScore"));
    }

    [Fact]
    public void TouchingAnObstacleEndsTheRun()
    {
        PlayerPrefs.SetInt("obstacleSpeed", 5);
        Load("MainGame");
        Step("wait 290");
        Assert.Equal("MainGame", Engine.scene);
        Step("wait 21");
        // The expected text is on the EndGame scene's Score object.
        Assert.Equal("You Died! \n Your Score Was: 0", Shown("Score"));
    }
}
