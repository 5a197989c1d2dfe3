using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-ins keep the scene, input, level and drawn labels in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this resets the shared static state before
    /// every test; Screen is not reset here.
    /// </summary>
    public GameTests()
    {
        GameObject.scene.Clear();
        Application.levelToLoad = -1;
        Input.buttonsDown.Clear();
        GUI.labels.Clear();
    }

    /// <summary>
    /// The object goes into the scene before its component is added, so scripts that search or
    /// destroy scene objects can find it.
    /// </summary>
    static T Put<T>(string name, string tag = "Untagged") where T : Component
    {
        var obj = new GameObject(name) { tag = tag };
        GameObject.scene.Add(obj);
        return obj.AddComponent<T>();
    }

    [Fact]
    public void TitleGoesToTheFirstStageOnALeftClickOnly()
    {
        var title = Put<start>("Title");
        // Button 1 alone leaves the request at -1; only button 0 asks for level 2, the first
        // stage.
        Input.buttonsDown.Add(1);
        title.Update();
        Assert.Equal(-1, Application.levelToLoad);
        Input.buttonsDown.Add(0);
        title.Update();
        Assert.Equal(2, Application.levelToLoad);
    }

    [Fact]
    public void GameOverGoesToTheFirstStageOnALeftClick()
    {
        Input.buttonsDown.Add(0);
        Put<Die>("GameOver").Update();
        Assert.Equal(2, Application.levelToLoad);
    }

    [Fact]
    public void StageDrawsItsLabelOverTheWholeScreen()
    {
        var stage = Put<stage1>("Stage");
        stage.style = new GUIStyle();
        stage.OnGUI();
        var (rect, text, style) = Assert.Single(GUI.labels);
        Assert.Equal("STAGE:1 ", text);
        // Compared with the current Screen size, not fixed numbers, because another test may
        // already have changed it to 1280 by 800.
        Assert.Equal(new Rect(0, 0, Screen.width, Screen.height), rect);
        Assert.Same(stage.style, style);
    }

    [Fact]
    public void BulletBreaksACrateTaggedBoxAndOnlyItselfOnAnythingElse()
    {
        var crate = Put<BOX>("Crate", "BOX");
        crate.transform.position = new Vector3(2, 0, 5);
        crate.explosionPrefab = new GameObject("Explosion");
        Put<bullet>("Bullet").OnCollisionEnter(new Collision { gameObject = crate.gameObject });
        // The scene ends with only the explosion: the crate and the bullet are both gone, and a
        // copy of the prefab stands at the crate's position.
        var explosion = Assert.Single(GameObject.scene);
        Assert.Equal("Explosion", explosion.name);
        Assert.NotSame(crate.explosionPrefab, explosion);
        Assert.Equal(crate.transform.position, explosion.transform.position);

        var wall = new GameObject("Wall");
        GameObject.scene.Add(wall);
        Put<bullet>("Bullet").OnCollisionEnter(new Collision { gameObject = wall });
        // On an untagged object the bullet removes only itself, and the wall stays.
        Assert.Equal(new[] { explosion, wall }, GameObject.scene);
    }

    [Fact]
    public void PlayerLosesALifeOnEachTargetAndAtNoneLeftGoesToGameOver()
    {
        var player = Put<life>("Player");
        player.Start();
        Assert.Equal((1280, 800), (Screen.width, Screen.height));
        var enemy = new Collider { gameObject = new GameObject("Enemy") { tag = "Target" } };
        // Hitting an untagged object costs no life; only the Target-tagged enemy counts.
        player.OnTriggerEnter(new Collider { gameObject = new GameObject("Wall") });
        player.OnTriggerEnter(enemy);
        player.OnGUI();
        var (rect, text, _) = Assert.Single(GUI.labels);
        Assert.Equal("X1", text);
        Assert.Equal((90f, 50f), (rect.x, rect.y));
        Assert.Equal(-1, Application.levelToLoad);
        player.OnTriggerEnter(enemy);
        Assert.Equal(53, Application.levelToLoad);
        // After the second enemy hit the player has asked for level 53, the game over scene, and
        // this test expects playerlife to read 2.
        Assert.Equal(2, player.playerlife);
    }

    [Fact]
    public void ExamplePlaysFromTheTitleThroughAStageToGameOverAndBack()
    {
        var stdout = Console.Out;
        var output = new StringWriter();
        // The commands leave the title, break the crate, lose both lives and then click on the
        // game over screen.
        Console.SetIn(new StringReader("click 0\nshoot Crate\ntouch Enemy\ntouch Enemy\nclick 0\n"));
        Console.SetOut(output);
        try {
            // The entry point runs the top-level program until standard input runs out.
            Assembly.Load("Example").EntryPoint.Invoke(null, new object[] { new string[0] });
        } finally {
            Console.SetOut(stdout);
        }
        var text = output.ToString();
        // The first stage frame shows "X2" in a 1280 by 800 rectangle, because Start runs before
        // OnGUI within the same frame.
        Assert.Contains("> click 0\nlevel 2\nlabel \"STAGE:1 \" at (0, 0, 1280, 800)\nlabel \"X2\" at (90, 50, 1280, 800)\n", text);
        // This slice holds the output from the shoot command up to the first touch command.
        var shot = text.Substring(text.IndexOf("> shoot Crate"), text.IndexOf("> touch") - text.IndexOf("> shoot Crate"));
        Assert.Contains("Explosion at (2, 0, 5)", shot);
        Assert.DoesNotContain("Crate at", shot);
        Assert.DoesNotContain("Bullet", shot);
        // The second touch loads level 53, whose scene holds only GameOver, and the click there
        // returns to level 2.
        Assert.Contains("level 53\nGameOver at (0, 0, 0)\n> click 0\nlevel 2\n", text);
    }
}
