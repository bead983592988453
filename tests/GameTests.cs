/*
 * xUnit tests that drive the TheWave scene through Engine.Frame and check positions, texts and
 * counted log lines. The constructor sends console output into a per-test log, queues the scene
 * and runs one frame to build it and wake its behaviours. Return advances the wave until it
 * reaches a paddle's zone, then presses that paddle's key.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests {
    /// <summary>
    /// xUnit makes a new instance for each test, so each test's log starts empty.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        Console.SetOut(log);
        Engine.scenes["TheWave"] = TheWave.Build;
        SceneManager.LoadScene("TheWave");
        Engine.Frame();
    }

    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    /// <summary>
    /// Counts only whole lines that are equal to the given text, for example animator triggers
    /// written by Debug.Log.
    /// </summary>
    int Logged(string line) => log.ToString().Split(Environment.NewLine).Count(l => l == line);

    static void Return(Wave wave)
    {
        // Multiplying by direction turns both ends into one check: heading left at x −6.6 gives
        // 6.6, which stops the loop inside the paddle overlap that begins beyond 5.5.
        while (wave.transform.position.x * wave.direction < 6.5f)
            Engine.Frame();
        Engine.Frame(wave.direction > 0 ? KeyCode.RightShift : KeyCode.LeftShift);
    }

    [Fact]
    public void WaveRunsAlongTheCrowd()
    {
        var manager = Find<GameManager>("GameManager");
        for (int i = 0; i < 5; i++)
            Assert.Contains(Find<Animator>("Crowd" + i).runtimeAnimatorController, manager.OVcont);
        for (int i = 0; i < 24; i++)
            Engine.Frame();
        // The wave has had 25 Updates, counting the constructor's frame, at 0.3 each, which is the
        // distance the restart test shows after a single frame.
        Assert.Equal(7.5f, Find<Wave>("Wave").transform.position.x, 0.001f);
        // The wave reached only the members at x 0, 2 and 4, never those behind its start.
        Assert.Equal(new[] { 0, 0, 1, 1, 1 }, Enumerable.Range(0, 5).Select(i => Logged("Crowd" + i + " WaveTrigger")));
    }

    [Fact]
    public void ReturnScoresOnlyInTheZoneAndOnce()
    {
        var wave = Find<Wave>("Wave");
        // The wave is nowhere near the left paddle here, and the score of 1 after Return shows
        // that this press earned nothing.
        Engine.Frame(KeyCode.LeftShift);
        Return(wave);
        Assert.Equal("1", Find<Text>("Score").text);
        Assert.Equal(-1, wave.direction);
        Assert.Equal(3.5f, wave.speed);
        Assert.True(GameObject.Find("RightSign").activeSelf);
        Assert.Null(GameObject.Find("LeftSign"));
        Engine.Frame();
        // A second press right after the return must neither score nor turn the wave again.
        Engine.Frame(KeyCode.RightShift);
        Assert.Equal("1", Find<Text>("Score").text);
        Assert.Equal(-1, wave.direction);
    }

    [Fact]
    public void FifthReturnSendsTheStreaker()
    {
        var wave = Find<Wave>("Wave");
        for (int i = 0; i < 4; i++)
            Return(wave);
        Assert.Equal(5.5f, wave.speed);
        // The streaker trigger must wait for the fifth return, not the fourth.
        Assert.Equal(0, Logged("Stadium StreakTrigger"));
        Return(wave);
        Assert.Equal(1, Logged("Stadium StreakTrigger"));
        for (int i = 0; i < 9; i++)
            Engine.Frame();
        var streaker = Find<Transform>("Streaker");
        Assert.Equal(new Vector3(-10, -3), streaker.position);
        Assert.Equal(-1f, streaker.localScale.x);
    }

    [Fact]
    public void GameOverAndRestart()
    {
        var wave = Find<Wave>("Wave");
        // Space pressed mid-game must not rebuild the scene.
        Engine.Frame(KeyCode.Space);
        Engine.Frame();
        Assert.Same(wave, Find<Wave>("Wave"));
        for (int i = 0; i < 30; i++)
            Engine.Frame();
        Assert.Equal("GAME OVER!\nPress spacebar to try again!", Find<Text>("GameOver").text);
        var stopped = wave.transform.position.x;
        Engine.Frame();
        Assert.Equal(stopped, wave.transform.position.x);
        // The stub rebuilds a loaded scene only at the start of the next Frame, hence the extra
        // frame before checking for a new wave.
        Engine.Frame(KeyCode.Space);
        Engine.Frame();
        Assert.NotSame(wave, Find<Wave>("Wave"));
        Assert.Equal("0", Find<Text>("Score").text);
        Assert.Equal("", Find<Text>("GameOver").text);
        Assert.Equal(0.3f, Find<Wave>("Wave").transform.position.x, 0.001f);
    }

    [Fact]
    public void ActivateShowsACrowdKey()
    {
        var crowd = Find<Crowd>("Crowd0");
        // Deactivating first makes the activeSelf check prove that Activate turns the member back
        // on.
        crowd.gameObject.SetActive(false);
        crowd.Activate();
        Assert.Single(crowd.crowdText.text);
        // Assert.Contains(substring, string) here checks that the one shown character occurs in
        // the listed keys.
        Assert.Contains(crowd.crowdText.text, "qwertasdfgzxcvyuiophjkl;bnm,");
        Assert.True(crowd.gameObject.activeSelf);
    }
}
