// The example plays the engine's part: it builds the scenes, runs the frames, and takes the keys
// and buttons from standard input, a line a step.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
    // In build order: ChangeCurrentSpeed needs Settings at index 2.
    static Example()
    {
        // Each entry pairs a name with a builder that is called again at every load, so a scene's
        // objects are built fresh each time it opens; StartGame and HowToPlay both hold only a
        // Menu object.
        SceneManager.scenes.Add(("StartGame", () => new[] { Menu() }));
        SceneManager.scenes.Add(("MainGame", MainGame));
        SceneManager.scenes.Add(("Settings", Settings));
        SceneManager.scenes.Add(("HowToPlay", () => new[] { Menu() }));
        SceneManager.scenes.Add(("EndGame", EndGame));
    }

    public static void Main() => Run(Console.In);

    // After each step, prints the scene and its objects.
    public static void Run(TextReader input)
    {
        // Run's Load takes one frame so that StartGame is running before the first line is read;
        // the loop ends at the end of input or once Application.Quit has set quitting.
        Load("StartGame");
        string line;
        while (!Application.quitting && (line = input.ReadLine()) != null)
        {
            Step(line);
            Console.WriteLine(Engine.scene);
            foreach (GameObject o in Engine.objects)
            {
                // The Text part is null-conditional, so objects without a Text print only their
                // name and position, which is rounded to two decimals.
                Console.WriteLine($"  {o.name} ({o.transform.position.x:0.##}, {o.transform.position.y:0.##}) {o.GetComponent<Text>()?.text}");
            }
        }
    }

    public static void Load(string scene)
    {
        // LoadScene only records the scene's index, and the swap happens at the end of
        // Engine.Frame; without this frame the scene would not change. An unknown name prints an
        // error and the frame keeps the current scene.
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    // A button's method name, "type TEXT" or "toggle" take one frame; "space N" and "wait N", N.
    public static void Step(string line)
    {
        // The count of 2 keeps any spaces in the rest of the line: "type hello world" gives
        // words[1] = "hello world".
        string[] words = line.Split(' ', 2);
        bool timed = words[0] == "space" || words[0] == "wait";
        // Timed steps pass a null action, so their frames run only Start, Update, repeats and
        // physics. Other actions run inside the frame, after Start and before Update. A button
        // name is looked up as a public method on every script in the scene and invoked with no
        // arguments on each script that has it; "toggle" flips the first Toggle found.
        Action press = timed ? null : words[0] == "type" ? () => Find<InputField>().text = words[1]
            : words[0] == "toggle" ? () => Find<Toggle>().isOn ^= true
            : () => Engine.All<MonoBehaviour>().ForEach(s => s.GetType().GetMethod(words[0])?.Invoke(s, null));
        if (words[0] == "space")
        {
            // Space stays held for all N frames and is released by the Clear that follows, so
            // "space 5" holds it for five frames.
            Input.held.Add("space");
        }
        // "wait 200" runs 200 frames, about 3.3 s of game time at 1/60 s each.
        for (int i = timed ? int.Parse(words[1]) : 1; i > 0; i--)
        {
            Engine.Frame(press);
        }
        Input.held.Clear();
    }

    /// <summary>
    /// First throws when no object in the scene has a T component.
    /// </summary>
    static T Find<T>() => Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null);

    /// <summary>
    /// The box is centred at the position plus offset and reaches size/2 to each side. A trigger
    /// box reports overlaps but never stops a body.
    /// </summary>
    static void Box(GameObject go, float x, float y, float width, float height, bool trigger)
    {
        Collider2D box = go.AddComponent<Collider2D>();
        box.offset = new(x, y);
        box.size = new(width, height);
        box.isTrigger = trigger;
    }

    static GameObject Menu()
    {
        GameObject menu = new("Menu");
        menu.AddComponent<LoadGame>();
        return menu;
    }

    // Stands on the ground, as tall as its kind; passing the trigger just behind it scores.
    static GameObject Obstacle(string name, float height)
    {
        GameObject obstacle = new(name) { tag = "Obstacle" };
        obstacle.AddComponent<MoveObstacle>().obstacle = obstacle;
        // Raising the solid box by half its height puts its bottom at the object's y: at y = -4, a
        // "High" obstacle of height 3 spans -4 to -1.
        Box(obstacle, 0, height / 2, 1, height, false);
        // At y = -4 this box spans -4 to 5, the whole play area, so it is crossed at any height.
        Box(obstacle, 1, 4.5f, 0.5f, 9, true);
        return obstacle;
    }

    // The ground's top is at y = -4, the play area's at y = 5.
    static GameObject[] MainGame()
    {
        GameObject score = new("Score"), player = new("Player"), ground = new("Ground"), spawner = new("Spawner"), music = new("Music");
        score.AddComponent<Text>().text = "0";
        // The player's 1×1 box spans y -4 to -3, resting on the ground's top.
        player.transform.position = new(-6, -3.5f);
        MovePlayer move = player.AddComponent<MovePlayer>();
        move.rigidb = player.AddComponent<Rigidbody2D>();
        move.animator = player.AddComponent<Animator>();
        Box(player, 0, 0, 1, 1, false);
        player.AddComponent<PlayerCollision>().player = player;
        player.AddComponent<UpdateScore>().score = score.GetComponent<Text>();
        ground.transform.position = new(0, -5);
        // Centred at y = -5 with height 2, the box's top is at -4. Its width of 40 spans x from
        // -20 to 20.
        Box(ground, 0, 0, 40, 2, false);
        SpawnObstacle spawn = spawner.AddComponent<SpawnObstacle>();
        (spawn.veryLowObstacle, spawn.lowObstacle, spawn.normalObstacle, spawn.highObstacle, spawn.veryHighObstacle) =
            (Obstacle("VeryLow", 0.5f), Obstacle("Low", 1), Obstacle("Normal", 2), Obstacle("High", 3), Obstacle("VeryHigh", 4));
        spawn.spawnLocation = new(10, -4);
        RandomizeSongs songs = music.AddComponent<RandomizeSongs>();
        for (int i = 1; i <= 6; i++)
        {
            // Each public field Song1 to Song6 is given its own object, which is not among the
            // scene's returned objects.
            typeof(RandomizeSongs).GetField("Song" + i).SetValue(songs, new GameObject("Song" + i));
        }
        return new[] { score, player, ground, spawner, music };
    }

    static GameObject[] Settings()
    {
        GameObject field = new("SpeedField"), placeholder = new("Placeholder"), music = new("MusicToggle");
        GetObstacleSpeed get = field.AddComponent<GetObstacleSpeed>();
        get.input = field.AddComponent<InputField>();
        // The field's textComponent and speed are the same Text, so typed text is what speed
        // reads.
        get.speed = get.input.textComponent = field.AddComponent<Text>();
        get.placeHolderText = placeholder.AddComponent<Text>();
        // The placeholder's Text is shared with GetObstacleSpeed, so both scripts write to the
        // same label.
        placeholder.AddComponent<ChangeCurrentSpeed>().placeHolder = get.placeHolderText;
        music.AddComponent<ChangeMusic>().checkBox = music.AddComponent<Toggle>();
        return new[] { field, placeholder, music, Menu() };
    }

    static GameObject[] EndGame()
    {
        GameObject score = new("Score");
        score.AddComponent<ShowScore>().scoreText = score.AddComponent<Text>();
        return new[] { score, Menu() };
    }
}
