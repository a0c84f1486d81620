using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Example;

// One class, run in turn: the tests share the engine and PlayerPrefs.
public class GameTests
{
    static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
    static string Shown(string name) => Find(name).GetComponent<Text>().text;

    [Fact]
    public void TouchingAnObstacleEndsTheRun()
    {
        PlayerPrefs.SetInt("obstacleSpeed", 5);
        Load("MainGame");
        Step("wait 290");
        Assert.Equal("MainGame", Engine.scene);
        Step("wait 21");
        Assert.Equal("You Died! \n Your Score Was: 0", Shown("Score"));
    }
}
