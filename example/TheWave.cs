// Plays the editor's part: builds the scene "TheWave" from code and runs a frame per input line, holding the keys it names.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class TheWave {

    /// <summary>
    /// Engine.Frame calls this whenever a load of "TheWave" is pending, so it runs on the first
    /// frame and again on each reload; every object it makes joins Engine.objects through the
    /// GameObject constructor.
    /// </summary>
    public static void Build()
    {
        var manager = Place("GameManager", 0, 0).AddComponent<GameManager>();
        manager.scoreText = Place("Score", 0, 0).AddComponent<Text>();
        manager.scoreText.text = "0";
        manager.stadiumAnimator = Place("Stadium", 0, 0).AddComponent<Animator>();
        // The tests expect each crowd member's animator to end up holding one of these two
        // controllers.
        manager.OVcont = new[] { new AnimatorOverrideController(), new AnimatorOverrideController() };
        manager.streaker = Place("Streaker", 10, -3).AddComponent<Streaker>();
        // The streaker starts on the right-hand point, at x 10, with the left-hand point 20 units
        // away at the same height.
        manager.streaker.streakerPoints = new[] { Place("StreakerLeft", -10, -3).transform, Place("StreakerRight", 10, -3).transform };
        manager.streaker.seconds = 1;

        var wave = Place("Wave", 0, 0);
        // The wave keeps the default 1 by 1 box, so with the 2 by 2 paddles at x ±7 the boxes
        // overlap once |x − 7| · 2 < 3, for example at x 6, where 2 < 3.
        wave.AddComponent<Collider2D>();
        var ball = wave.AddComponent<Wave>();
        ball.speed = 3;
        ball.speedIncrement = 0.5f;
        ball.gameOverText = Place("GameOver", 0, 0).AddComponent<Text>();

        var left = AddPaddle("Left", -7, Paddle.Button.LeftShift);
        var right = AddPaddle("Right", 7, Paddle.Button.RightShift);
        left.opposingPaddle = right;
        right.opposingPaddle = left;
        // Each paddle holds the other's sign as well as its own.
        left.opposingTeamSign = right.teamSign;
        right.opposingTeamSign = left.teamSign;

        for (int i = 0; i < 5; i++)
        {
            // Members stand at x −4, −2, 0, 2 and 4, and a 1-wide box touches the wave's box only
            // while their centres are less than 1 apart.
            var member = Place("Crowd" + i, 2 * i - 4, 0);
            // FindGameObjectsWithTag matches this tag exactly, and only on active members.
            member.tag = "CrowdMember";
            member.AddComponent<Collider2D>();
            member.AddComponent<Animator>();
            member.AddComponent<Crowd>().crowdText = member.AddComponent<Text>();
        }
    }

    static GameObject Place(string name, float x, float y)
    {
        var place = new GameObject(name);
        place.transform.position = new Vector3(x, y);
        return place;
    }

    static Paddle AddPaddle(string side, float x, Paddle.Button trigger)
    {
        var place = Place(side + "Paddle", x, 0);
        place.transform.localScale = new Vector3(2, 2);
        place.AddComponent<Collider2D>();
        var paddle = place.AddComponent<Paddle>();
        paddle.paddleTrigger = trigger;
        paddle.teamSign = Place(side + "Sign", x, 3);
        // Signs start inactive, so GameObject.Find cannot see them until something activates them.
        paddle.teamSign.SetActive(false);
        return paddle;
    }

    public static void Main()
    {
        Engine.scenes["TheWave"] = Build;
        // LoadScene only marks the scene as pending, so the first Frame builds it.
        SceneManager.LoadScene("TheWave");
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // Each word must be an exact KeyCode name, such as "LeftShift Space", or Enum.Parse
            // throws; an empty line holds no keys and so releases all of them.
            Engine.Frame(line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Enum.Parse<KeyCode>).ToArray());
            // "0.##" prints at most two decimals, so 0.3 shows as 0.3, and newlines are replaced
            // so that each frame gives one output line.
            Console.WriteLine("wave x {0:0.##} score {1} streaker x {2:0.##} {3}", GameObject.Find("Wave").transform.position.x,
                GameObject.Find("Score").GetComponent<Text>().text, GameObject.Find("Streaker").transform.position.x,
                GameObject.Find("GameOver").GetComponent<Text>().text.Replace('\n', ' '));
        }
    }
}
